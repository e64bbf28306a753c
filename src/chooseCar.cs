using UnityEngine;

public class chooseCar : MonoBehaviour {
	public Texture2D Fon;
	public Texture2D Logo;
	public GUISkin skinButtonBack;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Draws a background and logo with one unlabelled back button, which returns to the gamemode
	/// scene.
	/// </summary>
	void OnGUI(){
		
		
		GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.width), Fon);
		GUI.DrawTexture(new Rect (Screen.width / 80, Screen.width / 80, Screen.width / 4, Screen.width / 10), Logo);
		
		
		GUI.skin = skinButtonBack;
		if (GUI.Button (new Rect (Screen.width / 1.3f, Screen.height / 1.2f, Screen.width / 6, Screen.height / 10), string.Empty)) 
		{
			// The loading scene reads this key in Awake to choose the scene it opens.
			PlayerPrefs.SetString("loadScene", "gamemode");		
			Application.LoadLevelAsync("loading");
		}	
	}

}
