/*
 * Stand-in for the Unity engine (not Unity, which no registry serves): the frame in Unity's order,
 * the calls with which a host (the example, a test) plays Unity's part, and the engine services
 * that the scripts in src/ call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal int frame;
			internal double at;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Object> dying = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		internal static float deltaTime;
		internal static Vector3 pointer, lastPointer;
		internal static bool buttonDown, buttonHeld;
		internal static string levelToLoad, loadedLevel;
		static double clock;
		static int frame;
		static Vector3 nextPointer;
		static bool pressQueued, releaseQueued;
		static GameObject pressTarget, pressedObject;

		/// <summary>Runs one frame, in Unity's order.</summary>
		public static void Frame(float deltaTime)
		{
			Engine.deltaTime = deltaTime;
			clock += deltaTime;
			frame++;
			lastPointer = pointer;
			pointer = nextPointer;
			buttonDown = pressQueued;
			if (pressQueued) {
				buttonHeld = true;
				pressedObject = pressTarget;
			}
			bool released = releaseQueued;
			if (released)
				buttonHeld = false;
			pressQueued = releaseQueued = false;

			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.started && Receives(behaviour)) {
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			// FixedUpdate and the one physics step run once per frame with the frame's deltaTime,
			// unlike Unity, which runs them on a fixed timestep, zero or more times a frame.
			// Bodies fall under gravity with no collisions.
			Send("FixedUpdate");
			foreach (Rigidbody body in Found(typeof(Rigidbody))) {
				body.velocity += gravity * deltaTime;
				body.transform.position += body.velocity * deltaTime;
			}
			if (buttonDown && pressedObject)
				SendTo(pressedObject, "OnMouseDown", null);
			if (released && pressedObject)
				SendTo(pressedObject, "OnMouseUp", null);
			if (released)
				pressedObject = null;
			Send("Update");
			foreach (Routine routine in routines.ToList()) {
				GameObject owner = routine.owner.gameObject;
				if (!owner.inScene || owner.dying || frame >= routine.frame && clock + 1e-5 >= routine.at && !Step(routine))
					routines.Remove(routine);
			}
			foreach (Camera camera in Found(typeof(Camera)))
				if (camera.enabled)
					SendTo(camera.gameObject, "OnPreCull", null);

			foreach (Object obj in dying)
				Remove(obj);
			dying.Clear();
			if (levelToLoad != null) {
				foreach (GameObject obj in scene.Where(o => !o.kept).ToList())
					Remove(obj);
				loadedLevel = levelToLoad;
				levelToLoad = null;
				Console.WriteLine("load level " + loadedLevel);
			}
			buttonDown = false;
		}

		/// <summary>The button goes down over target (null: over no object) at that screen point.</summary>
		public static void Press(GameObject target, Vector3 screenPosition)
		{
			pressQueued = true;
			pressTarget = target;
			nextPointer = screenPosition;
		}

		public static void Move(Vector3 screenPosition) => nextPointer = screenPosition;

		public static void Release() => releaseQueued = true;

		/// <summary>Takes the object out of the scene as an asset to Instantiate from.</summary>
		public static void Prefab(GameObject obj)
		{
			scene.Remove(obj);
			obj.inScene = false;
		}

		public static void Reset()
		{
			foreach (GameObject obj in scene.ToList())
				Remove(obj);
			dying.Clear();
			routines.Clear();
			prefs.Clear();
			pointer = lastPointer = nextPointer = new Vector3();
			buttonDown = buttonHeld = pressQueued = releaseQueued = false;
			pressTarget = pressedObject = null;
			clock = frame = 0;
			levelToLoad = loadedLevel = null;
			Advertisement.Reset();
		}

		internal static List<Component> Found(Type type) =>
			scene.Where(o => o.activeSelf).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToList();

		internal static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
				gameObject.dying = true;
			dying.Add(obj);
		}

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component component) {
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject gameObject = (GameObject)obj;
			scene.Remove(gameObject);
			gameObject.inScene = false;
			foreach (Component part in gameObject.components)
				part.destroyed = true;
		}

		internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			foreach (Component component in original.components) {
				Component clone = (Component)component.Clone();
				clone.awake = clone.started = false;
				copy.Attach(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (original.activeSelf)
				Wake(copy.components);
			else
				copy.SetActive(false);
			return copy;
		}

		/// <summary>Awake once, then OnEnable, for the components of an active scene object.</summary>
		internal static void Wake(List<Component> components)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
				GameObject owner = behaviour.gameObject;
				if (!owner.inScene || !owner.activeSelf)
					break;
				if (!behaviour.awake) {
					behaviour.awake = true;
					Call(behaviour, "Awake");
				}
				if (behaviour.enabled)
					Call(behaviour, "OnEnable");
			}
		}

		static List<MonoBehaviour> Behaviours() =>
			scene.ToList().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

		static bool Receives(MonoBehaviour behaviour)
		{
			GameObject owner = behaviour.gameObject;
			return behaviour.enabled && !behaviour.destroyed && owner.inScene && owner.activeSelf && !owner.dying;
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started && Receives(behaviour))
					Call(behaviour, message);
		}

		internal static void SendTo(GameObject target, string message, object value)
		{
			foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
				if (behaviour.started && Receives(behaviour))
					Call(behaviour, message, value);
		}

		/// <summary>Finds the message by name, whatever its access, on the class and its bases.</summary>
		static void Call(MonoBehaviour behaviour, string message, params object[] value)
		{
			Type type = behaviour.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method)) {
				const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				for (Type owner = type; method == null && owner != typeof(MonoBehaviour); owner = owner.BaseType)
					method = owner.GetMethods(all).FirstOrDefault(m => m.Name == message);
				messages[(type, message)] = method;
			}
			if (method != null)
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null,
					method.GetParameters().Length == 0 ? null : value, null);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			if (Step(routine))
				routines.Add(routine);
		}

		internal static void StopCoroutines(GameObject owner) => routines.RemoveAll(r => r.owner.gameObject == owner);

		/// <summary>Runs the coroutine up to its next yield; false once it has ended.</summary>
		static bool Step(Routine routine)
		{
			if (!routine.body.MoveNext())
				return false;
			routine.frame = frame + 1;
			routine.at = clock + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
			return true;
		}
	}

	public static class Time
	{
		public static float deltaTime => Engine.deltaTime;
		/// <summary>
		/// Equal to deltaTime, unlike Unity, which smooths it over recent frames.
		/// </summary>
		public static float smoothDeltaTime => Engine.deltaTime;
	}

	public static class Input
	{
		public static Vector3 mousePosition => Engine.pointer;

		/// <summary>
		/// Only button 0 is tracked, and any other button reads false, unlike Unity, which reports
		/// the right and middle buttons as well.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.buttonDown;

		public static bool GetMouseButton(int button) => button == 0 && Engine.buttonHeld;

		/// <summary>The pointer's movement in the last frame, in pixels divided by 10.</summary>
		public static float GetAxis(string axisName) =>
			axisName == "Mouse X" ? (Engine.pointer.x - Engine.lastPointer.x) / 10 :
			axisName == "Mouse Y" ? (Engine.pointer.y - Engine.lastPointer.y) / 10 : 0;
	}

	public static class GUIUtility
	{
		/// <summary>0: the stand-in has no on-screen controls.</summary>
		public static int hotControl => 0;
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		public static int GetInt(string key, int defaultValue) => Engine.prefs.TryGetValue(key, out object value) ? (int)value : defaultValue;
		public static float GetFloat(string key, float defaultValue) => Engine.prefs.TryGetValue(key, out object value) ? (float)value : defaultValue;
		public static string GetString(string key, string defaultValue) => Engine.prefs.TryGetValue(key, out object value) ? (string)value : defaultValue;
		public static void SetInt(string key, int value) => Engine.prefs[key] = value;
		public static void SetFloat(string key, float value) => Engine.prefs[key] = value;
		public static void SetString(string key, string value) => Engine.prefs[key] = value;
		public static void DeleteAll() => Engine.prefs.Clear();
	}

	public static class Application
	{
		public static bool isLoadingLevel => Engine.levelToLoad != null;
		public static string loadedLevelName => Engine.loadedLevel;

		/// <summary>The load completes at the end of the current frame; no level content is loaded.</summary>
		public static void LoadLevel(string name) => Engine.levelToLoad = name;

		/// <summary>
		/// Writes quit and the run goes on, unlike a Unity player, which closes.
		/// </summary>
		public static void Quit() => Console.WriteLine("quit");

		public static void OpenURL(string url) => Console.WriteLine("open " + url);
	}

	public static class Debug
	{
		public static void LogWarning(object message) => Console.WriteLine(message);
	}
}
