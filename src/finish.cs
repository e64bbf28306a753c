using UnityEngine;

/// <summary>
/// Watches its trigger for entering colliders tagged Player.
/// </summary>
public class finish : MonoBehaviour {
	
	void  OnTriggerEnter (Collider other){
		if(other.gameObject.tag=="Player"){
		}
	}
}
