/*
 * Resets the checkStig pref to 0 on load and sets it to 2 on any collider's entry, whatever its
 * tag. The finish line needs that value before it stops the Player2 and Player3 timers.
 */
using System;
using UnityEngine;

[Serializable]
public class CheckpointPredp : MonoBehaviour
{
	public GameObject thisObject;

	public GameObject thisObjectt;

	public GameObject checkPointNext;

	public GameObject checkPointNextt;

	public virtual void Awake()
	{
		PlayerPrefs.SetInt("checkStig", 0);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" && thisObject.renderer.enabled)
		{
			checkPointNext.renderer.enabled = true;
			checkPointNextt.renderer.enabled = true;
			thisObject.gameObject.active = false;
			thisObjectt.gameObject.active = false;
		}
		PlayerPrefs.SetInt("checkStig", 2);
	}
}
