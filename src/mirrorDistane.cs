/*
 * Shows this object's renderer only while the tracked transform (other2 if other is inactive at
 * Start) is under 60 units away.
 */
using UnityEngine;

[System.Serializable]
public class mirrorDistane : MonoBehaviour
{
	public Transform other;
	public Transform other2;
	private float dist; 
	
	public virtual   void  Start (){
		if (!other.active) {
			other = other2;
		}
	}
	
	public virtual   void  Update (){
		dist = Vector3.Distance(other.position,transform.position);
		if (dist >= 60) {
			renderer.enabled = false;
		} else {
			renderer.enabled = true;
		}
	}
	
	public virtual void Main (){}
}
