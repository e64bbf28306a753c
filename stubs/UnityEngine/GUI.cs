// Stands in for Unity's immediate-mode GUI; it draws nothing, and keeps what the last frame showed.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { ScaleToFit }

	public static class GUI
	{
		public delegate void WindowFunction (int id);

		public static GUISkin skin;
		// The host's part: where the user clicks or taps for the next OnGUI pass, and what it showed.
		public static Vector2? click;
		public static List<string> shown = new List<string>();
		static Vector2 origin;

		static bool Hit (Rect position)
		{
			return click.HasValue && position.Contains(new Vector2(click.Value.x - origin.x, click.Value.y - origin.y));
		}

		public static void DrawTexture (Rect position, Texture image)
		{
			shown.Add(image.name);
		}

		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			shown.Add(image.name);
		}

		public static void Label (Rect position, string text)
		{
			shown.Add(text);
		}

		public static void Label (Rect position, string text, string style)
		{
			shown.Add(text);
		}

		public static bool Button (Rect position, string text)
		{
			shown.Add(text);
			return Hit(position);
		}

		public static bool Toggle (Rect position, bool value, string text)
		{
			return Hit(position) ? !value : value;
		}

		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue)
		{
			return Hit(position) ? leftValue + (click.Value.x - origin.x - position.x) / position.width * (rightValue - leftValue) : value;
		}

		public static string TextField (Rect position, string text, int maxLength)
		{
			return text;
		}

		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text)
		{
			shown.Add(text);
			origin = new Vector2(clientRect.x, clientRect.y);
			func(id);
			origin = new Vector2(0, 0);
			return clientRect;
		}
	}

	public static class GUIUtility
	{
		// The host's part: the rotation asked for in this frame's OnGUI pass.
		public static float rotation;

		public static void RotateAroundPivot (float angle, Vector2 pivotPoint)
		{
			rotation += angle;
		}
	}
}
