/*
 * Turns this object to face directly away from target each frame, unless Opponett was inactive at
 * start.
 */
using UnityEngine;

public class TextLook : MonoBehaviour {
	
	public Transform target;
	private Transform myTransform;
	public GameObject Opponett;
		
	void Start(){
		if(!Opponett.active) gameObject.active=false;
		myTransform = transform;
	}
	
	void Update () {
		myTransform.LookAt(2 * myTransform.position - target.position);
	}
}
