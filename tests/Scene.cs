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

	protected static GameObject Make (string name, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		return o;
	}
}
