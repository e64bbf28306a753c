/*
 * Ends the run at the finish line. The main player's entry stops its timer and sets the Brake1
 * pref, which the car script reads. It then runs a coroutine that hides the markers, shows the
 * results board and submits the time. Player2 and Player3 timers stop only once the checkStig pref
 * reads 2.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CheckpointFinish : MonoBehaviour
{
	public GameObject thisObject;

	public GameObject thisObjectt;

	public GameObject PlayerTimer;

	public GameObject PlayerTimerKia;

	public GameObject PlayerTimer2;

	public GameObject PlayerTimer3;

	public highScore scoreManager;

	public GameObject tablo;

	private string carName;

	public virtual void Start()
	{
		// Falls back to the alternate timer when the main one is inactive, and picks the car label
		// that goes with the score.
		if (PlayerTimer.active)
		{
			carName = "Suzuki Liana";
			return;
		}
		PlayerTimer = PlayerTimerKia;
		carName = "Kia Cee'd";
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" && thisObject.renderer.enabled)
		{
			PlayerTimer.GetComponent<timer>().StopTimer();
			PlayerPrefs.SetInt("Brake1", 1);
			if (tablo)
			{
				StartCoroutine(DO());
			}
		}
		if (other.gameObject.tag == "Player2" && PlayerPrefs.GetInt("checkStig") == 2)
		{
			PlayerTimer2.GetComponent<timer>().StopTimer();
			PlayerPrefs.SetInt("Brake2", 1);
		}
		if (other.gameObject.tag == "Player3" && PlayerPrefs.GetInt("checkStig") == 2)
		{
			PlayerTimer3.GetComponent<timer>().StopTimer();
			PlayerPrefs.SetInt("Brake3", 1);
		}
	}

	public virtual IEnumerator DO()
	{
		// These lines run synchronously inside StartCoroutine, so later entries fail the renderer
		// check in OnTriggerEnter and cannot start a second submission.
		thisObject.renderer.enabled = false;
		thisObjectt.renderer.enabled = false;
		yield return new WaitForSeconds(1f);
		tablo.active = true;
		yield return new WaitForSeconds(0.5f);
		float timeMILI = PlayerTimer.GetComponent<controller>().timerObj2.GetTime2();
		string timeREAL = PlayerTimer.GetComponent<controller>().timeString2;
		scoreManager.submitLocalScore(timeREAL, timeMILI, carName);
	}
}
