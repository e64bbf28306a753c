/*
 * Intermediate checkpoint: when the player enters while this marker's renderer is on, it shows the
 * next checkpoint's markers and deactivates its own two objects.
 */
using System;
using UnityEngine;

[Serializable]
public class Checkpoint1_17 : MonoBehaviour
{
	public GameObject thisObject;

	public GameObject thisObjectt;

	public GameObject checkPointNext;

	public GameObject checkPointNextt;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" && thisObject.renderer.enabled)
		{
			checkPointNext.renderer.enabled = true;
			checkPointNextt.renderer.enabled = true;
			thisObject.gameObject.active = false;
			thisObjectt.gameObject.active = false;
		}
	}
}
