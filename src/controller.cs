using UnityEngine;

/// <summary>
/// Keeps the lap time of its timer as text, minutes, seconds and thousandths: "01:23.456".
/// </summary>
[System.Serializable]
public class controller : MonoBehaviour
{
	public timer timerObj2;
	public string timeString2 = string.Empty;
	
	public virtual void Update (){
		float timeMili = timerObj2.GetTime2();
		timeString2 = string.Format("{0:00}:{1:00}.{2:000}", (int)(timeMili / 60000), (int)(timeMili / 1000) % 60, (int)timeMili % 1000);
	}
}
