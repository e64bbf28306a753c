using UnityEngine;

/// <summary>
/// Checks every touch each frame: a touch that begins on RestartButton reloads the current level,
/// and one on PauseButton loads chooseRace.
/// </summary>
public class mainCameraStig : MonoBehaviour {
	
public GUITexture RestartButton;
public GUITexture PauseButton;
	
	// Update is called once per frame
	void Update () {
		
	foreach (Touch touch in Input.touches)
		{
			if(touch.phase == TouchPhase.Began && RestartButton.HitTest(touch.position)) {
				Application.LoadLevel(Application.loadedLevel);}
			
			if(touch.phase == TouchPhase.Began && PauseButton.HitTest(touch.position)) {
				Application.LoadLevel("chooseRace");}	
		
		}
	}
}
