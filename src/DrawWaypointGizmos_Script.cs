using System;
using UnityEngine;

/// <summary>
/// Draws a 1-unit sphere in the editor at every child waypoint and at this object itself.
/// </summary>
[Serializable]
public class DrawWaypointGizmos_Script : MonoBehaviour
{
	public virtual void OnDrawGizmos()
	{
		Component[] componentsInChildren;
		Component[] array = (componentsInChildren = ((Component)this).gameObject.GetComponentsInChildren(typeof(Transform)));
		foreach (Component component in array)
		{
			Gizmos.DrawSphere(((Transform)component).position, 1f);
		}
	}
}
