using UnityEngine;

/// <summary>
/// Plays this object's sound while a Player-tagged collider stays in its trigger, and mutes the two
/// slip sounds meanwhile.
/// </summary>
public class grassSound : MonoBehaviour {
	
	public GameObject Playaer;
	public GameObject Slip;
	public GameObject SlipStart;
	
	// Use this for initialization
	void Start () {
		Slip.audio.volume=PlayerPrefs.GetFloat("soundVol")*0.5f;
		SlipStart.audio.volume=PlayerPrefs.GetFloat("soundVol")*0.4f;
		audio.volume=PlayerPrefs.GetFloat("soundVol");
	}
	
	void  OnTriggerStay (Collider other){
	if(other.gameObject.tag=="Player"){
			Slip.audio.volume=0;
			SlipStart.audio.volume=0;
			if(!audio.isPlaying)
		if(Playaer.rigidbody.velocity.magnitude>2)
		{
		audio.Play();
		// Playback only starts above speed 2, and the pitch is set only then: at speed 40 it is
		// 1.1.
		audio.pitch=Playaer.rigidbody.velocity.magnitude/400+1;}
		
		}
	}
	
		void  OnTriggerExit (Collider other){
	if(other.gameObject.tag=="Player"){
			// Slip sounds go back to their saved-volume shares on exit.
			Slip.audio.volume=PlayerPrefs.GetFloat("soundVol")*0.5f;
			SlipStart.audio.volume=PlayerPrefs.GetFloat("soundVol")*0.4f;
		
		}
	}
	
}
