using System;
using UnityEngine;
using Xunit;

// The engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene with no stored prefs.
public abstract class Scene
{
	protected Scene ()
	{
		Engine.Clear();
		PlayerPrefs.DeleteAll();
	}

	protected static GameObject Make (string name, params Type[] components)
	{
		GameObject o = new GameObject(name);
		foreach (Type type in components)
			typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(o, null);
		return o;
	}

	// A screen script with blank placeholder art and skin, as its scene would give it.
	protected static T ScreenScript<T> () where T : MonoBehaviour, new()
	{
		T screen = Make(typeof(T).Name).AddComponent<T>();
		foreach (var field in typeof(T).GetFields()) {
			if (field.FieldType == typeof(Texture2D))
				field.SetValue(screen, new Texture2D { name = field.Name });
			else if (field.FieldType == typeof(GUISkin))
				field.SetValue(screen, new GUISkin());
		}
		return screen;
	}

	// Clicks at the point, then runs frames enough for the screen to settle.
	protected static void Click (float x, float y)
	{
		GUI.click = new Vector2(x + 2, y + 2);
		for (int i = 0; i < 3; i++)
			Engine.Frame(0.02f);
	}

	// One finger on each button, in the given phase, for the next frame.
	protected static void Tap (TouchPhase phase, params GUITexture[] buttons)
	{
		Input.touches = Array.ConvertAll(buttons, b => new Touch { phase = phase, position = new Vector2(b.transform.position.x * Screen.width + 32, b.transform.position.y * Screen.height + 32) });
		Engine.Frame(0.02f);
	}
}
