using UnityEngine;

public class musicVolume : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {
		// Re-read every frame, so a saved volume change applies without restarting.
		audio.volume=PlayerPrefs.GetFloat("musicVol");
	}
}
