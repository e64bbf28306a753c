/*
 * Starts the race. On load it hides the results board, clears the Brake flags and sets the start
 * pref that lets the car produce torque. A qualifying entry starts every active timer, shows the
 * next checkpoint's markers and deactivates this checkpoint's objects.
 */
using System;
using UnityEngine;

[Serializable]
public class CheckpointStart : MonoBehaviour
{
	public GameObject checkPointNext;

	public GameObject checkPointNextt;

	public GameObject thisObject;

	public GameObject thisObjectt;

	public GameObject PlayerTimer;

	public GameObject PlayerTimerKia;

	public GameObject PlayerTimer2;

	public GameObject PlayerTimer3;

	public highScore scoreManager;

	public GameObject tablo;

	public virtual void Awake()
	{
		if (tablo)
		{
			tablo.active = false;
		}
	}

	public virtual void Start()
	{
		PlayerPrefs.SetInt("Brake1", 0);
		PlayerPrefs.SetInt("Brake2", 0);
		PlayerPrefs.SetInt("Brake3", 0);
		PlayerPrefs.SetInt("start", 1);
		// Uses the alternate timer when the main one is inactive, the same choice the finish line
		// makes, so both scripts start and stop the same object.
		if (!PlayerTimer.active)
		{
			PlayerTimer = PlayerTimerKia;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Only the main player needs this marker visible; Player2 and Player3 entries start the
		// timers without that check.
		if (other.gameObject.tag == "Player" && thisObject.renderer.enabled)
		{
			// Each timer starts only if its object is active, so inactive racers are skipped.
			if (PlayerTimer.active)
			{
				PlayerTimer.GetComponent<timer>().StartTimer();
			}
			if (PlayerTimer2.active)
			{
				PlayerTimer2.GetComponent<timer>().StartTimer();
			}
			if (PlayerTimer3.active)
			{
				PlayerTimer3.GetComponent<timer>().StartTimer();
			}
			checkPointNext.renderer.enabled = true;
			checkPointNextt.renderer.enabled = true;
			thisObject.gameObject.active = false;
			thisObjectt.gameObject.active = false;
		}
		if (other.gameObject.tag == "Player2")
		{
			if (PlayerTimer.active)
			{
				PlayerTimer.GetComponent<timer>().StartTimer();
			}
			if (PlayerTimer2.active)
			{
				PlayerTimer2.GetComponent<timer>().StartTimer();
			}
			if (PlayerTimer3.active)
			{
				PlayerTimer3.GetComponent<timer>().StartTimer();
			}
			checkPointNext.renderer.enabled = true;
			checkPointNextt.renderer.enabled = true;
			thisObject.gameObject.active = false;
			thisObjectt.gameObject.active = false;
		}
		if (other.gameObject.tag == "Player3")
		{
			if (PlayerTimer.active)
			{
				PlayerTimer.GetComponent<timer>().StartTimer();
			}
			if (PlayerTimer2.active)
			{
				PlayerTimer2.GetComponent<timer>().StartTimer();
			}
			if (PlayerTimer3.active)
			{
				PlayerTimer3.GetComponent<timer>().StartTimer();
			}
			checkPointNext.renderer.enabled = true;
			checkPointNextt.renderer.enabled = true;
			thisObject.gameObject.active = false;
			thisObjectt.gameObject.active = false;
		}
	}
}
