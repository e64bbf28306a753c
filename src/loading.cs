using UnityEngine;

/// <summary>
/// Loads the scene named in the loadScene preference asynchronously, drawing a background and
/// centred logo while it loads.
/// </summary>
public class loading : MonoBehaviour {
	
	public Texture2D Fon;
	public Texture2D Logo;
	
	
	void Awake ()
	{
		Application.LoadLevelAsync(PlayerPrefs.GetString("loadScene"));		
	
	}
	
	void OnGUI(){
		
		
		GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.width), Fon);
		GUI.DrawTexture(new Rect (Screen.width / 2 - Screen.width / 6, Screen.height/2.3f, Screen.width / 3, Screen.height / 12), Logo);
	}
}
