// Stand-in for Unity's UI (namespace UnityEngine.UI): what a text, a picture or a button holds.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class RawImage : Component
	{
		public Texture texture;
		public Material material;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}
