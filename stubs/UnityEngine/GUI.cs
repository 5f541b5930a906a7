// A plain stand-in for the Unity engine, written for this project from the scripts' calls, not Unity's code.
// The GUI as text: each frame keeps, in order, what was drawn; a button is pressed by its label.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		internal static readonly List<string> drawn = new List<string>();
		internal static string press;
		internal static int pressIndex;
		internal static bool pressed;

		public static GUISkin skin;

		public static void Label(Rect position, string text)
		{
			drawn.Add("label " + text.Replace("\r\n", " "));
		}

		public static void Label(Rect position, GUIContent content)
		{
			Label(position, content.text);
		}

		// True in the frame the player presses the (pressIndex-th) button with this label.
		public static bool Button(Rect position, string text)
		{
			drawn.Add("button " + text);
			if (pressed || text != press || drawn.FindAll(d => d == "button " + text).Count != pressIndex)
				return false;
			return pressed = true;
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			drawn.Add("texture " + image.name);
		}

		public static void Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			drawn.Add("window " + text);
			func(id);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class GUIContent
	{
		public string text, tooltip;

		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
	}

	public class GUISkin : Object { }

	public class Texture2D : Object { }

	public class Sprite : Object { }
}
