/*
 * Fades the renderer's material colour back and forth between color0 and color1, one sweep per
 * duration seconds.
 */
using UnityEngine;

public class NaprColor : MonoBehaviour {

	public float duration = 1.0f;
	public Color color0 = Color.red;
	public Color color1 = Color.blue;
	
	// Update is called once per frame
	void Update () {
		float t = Mathf.PingPong(Time.time, duration) / duration;
		gameObject.renderer.material.color = Color.Lerp(color0, color1, t);
	}
}
