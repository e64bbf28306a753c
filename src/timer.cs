using UnityEngine;

/// <summary>
/// Counts a car's lap from Time.time; once stopped it keeps the time it counted.
/// </summary>
[System.Serializable]
public class timer : MonoBehaviour
{
	private float startTime;
	private float timeMili;
	private bool running;
	
	public virtual void StartTimer (){
		startTime = Time.time;
		running = true;
	}
	
	public virtual void StopTimer (){
		GetTime2();
		running = false;
	}
	
	// The time counted so far in milliseconds.
	public virtual float GetTime2 (){
		if (running) {
			timeMili = (Time.time - startTime) * 1000;
		}
		return timeMili;
	}
}
