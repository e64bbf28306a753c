// Stands in for Unity's prefs, scenes, input, screen, time and logs; it is not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T> (string key, T fallback)
		{
			object value;
			return prefs.TryGetValue(key, out value) && value is T ? (T)value : fallback;
		}

		public static int GetInt (string key) { return Get(key, 0); }
		public static float GetFloat (string key) { return Get(key, 0f); }
		public static string GetString (string key) { return Get(key, string.Empty); }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static void SetString (string key, string value) { prefs[key] = value; }

		public static void DeleteAll ()
		{
			prefs.Clear();
		}
	}

	// No scene is loaded: the host reads which one was asked for.
	public static class Application
	{
		public static int loadedLevel;
		public static object levelAsked;

		public static void LoadLevel (int index) { levelAsked = index; }
		public static void LoadLevel (string name) { levelAsked = name; }
		public static void LoadLevelAsync (string name) { levelAsked = name; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { Space }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// The host sets what the player touches, tilts and presses.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static float GetAxis (string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetKey (KeyCode key)
		{
			return keys.Contains(key);
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void LogError (object message)
		{
			System.Console.Error.WriteLine(message);
		}
	}

	// The editor draws gizmos; there is no editor here.
	public static class Gizmos
	{
		public static void DrawSphere (Vector3 center, float radius)
		{
		}
	}
}
