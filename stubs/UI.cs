// Stand-in for the Unity engine's UI (UnityEngine.UI): Text, Image and Button.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Font font;
	}

	public class Image : Behaviour
	{
		float fill = 1;

		/// <summary>Clamped to 0..1, as Unity does.</summary>
		public float fillAmount
		{
			get { return fill; }
			set { fill = System.Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
