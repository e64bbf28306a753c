/*
 * Draws a one-unit sphere in the editor at this object and at each child transform.
 */
using System;
using UnityEngine;

[Serializable]
public class DrawWaypointGizmos_Script : MonoBehaviour
{
	public virtual void OnDrawGizmos()
	{
		foreach (Transform waypoint in gameObject.GetComponentsInChildren<Transform>())
		{
			Gizmos.DrawSphere(waypoint.position, 1f);
		}
	}
}
