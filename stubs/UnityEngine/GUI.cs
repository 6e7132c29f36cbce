// Stand-in for the Unity engine: immediate-mode GUI. Each call is recorded for the host; buttons and
// sliders answer the mouse going down inside their rectangle (GUI rectangles are pixels from the top-left);
// the first one to answer uses the click up for the rest of the frame.
namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
	}

	public class GUISkin
	{
		public Font font;
		public GUIStyle button = new GUIStyle(), box = new GUIStyle(), label = new GUIStyle();
		public GUIStyle horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		internal static bool used;

		static bool Clicked(string kind, Rect position, string text)
		{
			Engine.drawing.Add(new GUIRecord { kind = kind, rect = position, text = text });
			Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if (used || !Input.GetButtonDown("Fire1") || !position.Contains(mouse) || kind == "Label" || kind == "Box")
			{
				return false;
			}
			used = true;
			return true;
		}

		public static void Label(Rect position, string text)
		{
			Clicked("Label", position, text);
		}

		public static void Box(Rect position, string text)
		{
			Clicked("Box", position, text);
		}

		public static bool Button(Rect position, string text)
		{
			return Clicked("Button", position, text);
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (Clicked("Slider", position, value.ToString("0.00")))
			{
				value = leftValue + Mathf.Clamp01((Input.mousePosition.x - position.x) / position.width) * (rightValue - leftValue);
			}
			return value;
		}
	}
}
