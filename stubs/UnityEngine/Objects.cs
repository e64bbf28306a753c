// Stands in for Unity's objects, components and behaviours; it is not the engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static implicit operator bool (Object o)
		{
			// Only null counts as false here, while Unity's conversion also gives false for a
			// destroyed object.
			return o != null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour)
				Engine.behaviours.Add((MonoBehaviour)(object)component);
			return component;
		}

		public Component GetComponent (Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component[] GetComponentsInChildren (Type type)
		{
			List<Component> found = new List<Component>();
			Collect(type, found);
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			return Array.ConvertAll(GetComponentsInChildren(typeof(T)), c => (T)c);
		}

		void Collect (Type type, List<Component> found)
		{
			// Inactive children and their components are collected too, unlike Unity's
			// GetComponentsInChildren, which skips inactive ones by default.
			found.AddRange(components.FindAll(type.IsInstanceOfType));
			foreach (Transform child in transform.children)
				child.gameObject.Collect(type, found);
		}

		public void SetActiveRecursively (bool state)
		{
			active = state;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively(state);
		}

		// Calls the named method, private ones too, on each behaviour of an active object.
		public void SendMessage (string methodName, object value)
		{
			if (!active)
				return;
			// An object with no method of that name gets no error here, unlike Unity's
			// SendMessage, which logs one by default.
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour)
					((MonoBehaviour)component).Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		/// <summary>
		/// forward, right and up are plain fields that only LookAt changes here, whereas Unity
		/// derives them from the rotation.
		/// </summary>
		public Vector3 forward = new Vector3(0, 0, 1);
		public Vector3 right = new Vector3(1, 0, 0);
		public Vector3 up = new Vector3(0, 1, 0);
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		// Turns the forward axis to the point, keeping the world's up above.
		public void LookAt (Vector3 worldPosition)
		{
			forward = Normalized(worldPosition - position);
			right = Normalized(Cross(new Vector3(0, 1, 0), forward));
			up = Cross(forward, right);
		}

		public Vector3 InverseTransformPoint (Vector3 point)
		{
			Vector3 d = point - position;
			return new Vector3(Dot(d, right), Dot(d, up), Dot(d, forward));
		}

		static float Dot (Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		static Vector3 Normalized (Vector3 v)
		{
			return v * (1 / v.magnitude);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		internal void Call (string methodName, object value = null)
		{
			var method = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, System.Reflection.BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new object[] { value }, null);
		}

		// Runs the routine to its first yield at once; the engine's loop resumes it later.
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume(new Engine.Routine { owner = this, steps = routine });
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
