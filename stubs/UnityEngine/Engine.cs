// Stands in for Unity's player loop; it is not the engine. The host calls Frame for each frame and Clear between runs.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float resumeAt;
		}

		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<Routine> routines = new List<Routine>();

		internal static void Resume (Routine routine)
		{
			routines.Remove(routine);
			if (!routine.steps.MoveNext())
				return;
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.resumeAt = Time.time + (wait != null ? wait.seconds : 0);
			routines.Add(routine);
		}

		// Awake (all of them before any Start), Start, Update, coroutines, then OnGUI, for active objects.
		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			bool woke = true;
			while (woke) {
				woke = false;
				foreach (MonoBehaviour b in behaviours.ToArray()) {
					// Awake waits for the next Frame here; Unity calls it within AddComponent on
					// an active object.
					if (!b.awoken && b.gameObject.active) {
						b.awoken = woke = true;
						b.Call("Awake");
					}
				}
			}
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (b.awoken && !b.started && b.gameObject.active) {
					b.started = true;
					b.Call("Start");
				}
			}
			Each("Update");
			foreach (Routine routine in routines.ToArray())
				if (routine.owner.gameObject.active && Time.time >= routine.resumeAt)
					Resume(routine);
			GUI.shown.Clear();
			GUIUtility.rotation = 0;
			Each("OnGUI");
			GUI.click = null;
		}

		static void Each (string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && b.gameObject.active)
					b.Call(message);
		}

		public static void Clear ()
		{
			behaviours.Clear();
			routines.Clear();
			Time.time = 0;
			Input.touches = new Touch[0];
			Input.acceleration = new Vector3(0, 0, 0);
			Input.axes.Clear();
			Input.keys.Clear();
			GUI.click = null;
			GUI.skin = null;
			Application.levelAsked = null;
		}
	}
}
