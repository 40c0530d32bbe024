/*
 * Stand-in for the Unity engine (not Unity, which no registry serves): objects and components,
 * written from what the scripts in src/ call. There are no parents and children, no rendering
 * and no collision detection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		public static implicit operator bool(Object obj) => obj is object && !obj.destroyed;

		public static void Destroy(Object obj) => Engine.Destroy(obj);

		/// <summary>
		/// Only a GameObject original can be copied; any other Object reaches Copy as null and
		/// fails, unlike Unity, which also clones a component together with its object.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
			(T)(Object)Engine.Copy(original as GameObject, position, rotation);

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

		public static T[] FindObjectsOfType<T>() where T : Object => (T[])FindObjectsOfType(typeof(T));

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = Engine.Found(type);
			Array result = Array.CreateInstance(type, found.Count);
			((ICollection)found).CopyTo(result, 0);
			return (Object[])result;
		}

		public static void DontDestroyOnLoad(Object target) =>
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;

		/// <summary>
		/// A shallow copy: array and list fields stay shared with the original, and references to
		/// the original's own components are not redirected, unlike Unity's Instantiate.
		/// </summary>
		internal Object Clone() => (Object)MemberwiseClone();
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene = true, dying, kept;

		public GameObject(string name)
		{
			this.name = name;
			Engine.scene.Add(this);
			Attach(new Transform());
		}

		public Transform transform { get; private set; }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get; private set; } = true;

		/// <summary>
		/// Deactivating stops the object's coroutines but sends no OnDisable, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			if (value == activeSelf)
				return;
			activeSelf = value;
			if (value)
				Engine.Wake(components);
			else
				Engine.StopCoroutines(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			if (component is Transform newTransform) {
				newTransform.position = transform.position;
				newTransform.rotation = transform.rotation;
				newTransform.localScale = transform.localScale;
			}
			Attach(component);
			Engine.Wake(new List<Component> { component });
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName, object value) => Engine.SendTo(this, methodName, value);

		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) =>
			Engine.scene.FirstOrDefault(o => o.activeSelf && o.tag == tag);

		/// <summary>A new Transform (a RectTransform, say) takes the place of the old one.</summary>
		internal void Attach(Component component)
		{
			component.gameObject = this;
			if (component is Transform newTransform) {
				components.Remove(transform);
				transform = newTransform;
			}
			components.Add(component);
		}
	}

	public class Component : Object
	{
		internal bool awake, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting it sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Vector3 localEulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

		public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(new Vector3(x, y, z));
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin { get; set; }
		public Vector2 anchorMax { get; set; }
	}

	/// <summary>A perspective camera: 60 degrees of vertical view over an 800 x 600 screen.</summary>
	public class Camera : Behaviour
	{
		public static Camera main =>
			Engine.Found(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

		public Ray ScreenPointToRay(Vector3 position)
		{
			float perPixel = (float)Math.Tan(Math.PI / 6) / 300;
			Vector3 direction = new Vector3((position.x - 400) * perPixel, (position.y - 300) * perPixel, 1);
			return new Ray(transform.position, transform.rotation * direction);
		}
	}

	public class Rigidbody : Component
	{
		internal Vector3 velocity;

		public bool freezeRotation { get; set; }

		/// <summary>One physics step of 0.02 s on a mass of 1.</summary>
		public void AddForce(Vector3 force) => velocity += force * 0.02f;
	}

	public class Collider : Component
	{
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetTrigger(string name) => parameters[name] = true;
		public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;

		// Nothing is drawn here, so playing a state changes nothing that can be seen.
		public void Play(int stateNameHash) { }
		public void Play(string stateName) { }

		/// <summary>FNV-1a: the same number in every run.</summary>
		public static int StringToHash(string name)
		{
			uint hash = 2166136261;
			foreach (char c in name)
				hash = (hash ^ c) * 16777619;
			return (int)hash;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>There is no sound device: the clip's name is written on standard output.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound " + clip.name);
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
	}

	public class Material
	{
		public Texture mainTexture { get; set; }
	}

	public class SkinnedMeshRenderer : Component
	{
		public Material material { get; set; } = new Material();
	}

	public class GUITexture : Behaviour
	{
		public Texture texture { get; set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
