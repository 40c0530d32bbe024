/*
 * Stand-in for the Unity engine's UI part (not Unity, which no registry serves): the UI
 * components that the scripts in src/ read and write. Nothing is drawn.
 */
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text { get; set; }
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = new Color(1, 1, 1, 1);
	}

	public class InputField : MonoBehaviour
	{
		public string text { get; set; }
	}
}
