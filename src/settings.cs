using UnityEngine;

/// <summary>
/// Settings screen: the player chooses accelerometer or joystick input, sets sound and music
/// volume, and turns tips on or off, and each choice is saved to PlayerPrefs. Awake loads the saved
/// values into the fields. OnGUI draws the controls and writes both volumes at once, while Update
/// writes the input and tips flags every frame from the toggle fields. The back button goes to the
/// menu through the loading scene.
/// </summary>
public class settings: MonoBehaviour {
	public Texture2D Fon;
	public Texture2D Logo;
	public GUISkin skinButtonBack;
	
	public Texture2D input;
	public Texture2D accel;
	public Texture2D joyst;
	bool accelerometeer=false;
	bool joysticc=true;
	
	public Texture2D sound;
	public Texture2D music;
	public float soundSlider=1;
	public float musicSlider=1;
	
	public Texture2D tips;
	public Texture2D yess;
	public Texture2D noo;
	bool yes=true;
	bool no=false;




	void Awake(){
		musicSlider=PlayerPrefs.GetFloat("musicVol");
		soundSlider=PlayerPrefs.GetFloat("soundVol");
		// Only an accel value of exactly 1 selects the accelerometer; 0 or a missing key selects
		// the joystick.
		if(PlayerPrefs.GetInt("accel")==1) {
			accelerometeer=true;
			joysticc=false;}
		else {			
			accelerometeer=false;
			joysticc=true;}	
	
		// The stored value is inverted: 0, a missing key included, means tips on, and any other
		// value means off.
		if(PlayerPrefs.GetInt("showtips")==0)
		{
			yes=true;
			no=false;}
		else
		{
			yes=false;
			no=true;}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The flags are written every frame, not only on change, so the stored values follow the
		// toggles one frame later.
		if(accelerometeer) PlayerPrefs.SetInt("accel", 1);
		else PlayerPrefs.SetInt("accel", 0);

		
		if(yes) PlayerPrefs.SetInt("showtips", 0);
		else PlayerPrefs.SetInt("showtips", 1);
	}
	
	void OnGUI(){
		
		GUI.skin = skinButtonBack;
		// The shared skin asset is resized before any control is drawn: the slider bar is one
		// twentieth of the screen height, and the thumb is twice as wide as it is tall.
		skinButtonBack.horizontalSlider.fixedHeight=Screen.height / 20;
		skinButtonBack.horizontalSliderThumb.fixedHeight=Screen.height / 20;
		skinButtonBack.horizontalSliderThumb.fixedWidth=Screen.height / 10;
		
		GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.width), Fon);
		GUI.DrawTexture(new Rect (Screen.width / 80, Screen.width / 80, Screen.width / 4, Screen.width / 10), Logo);
		
		GUI.DrawTexture(new Rect (Screen.width / 10, Screen.height / 4, Screen.width / 5, Screen.height / 30), input);
		GUI.DrawTexture(new Rect (Screen.width / 2.5f, Screen.height / 4, Screen.width / 5, Screen.height / 30), accel);
		GUI.DrawTexture(new Rect (Screen.width / 1.4f, Screen.height / 4, Screen.width / 8, Screen.height / 30), joyst);
		// Each toggle is drawn as the negation of the other, so the pair acts like radio buttons.
		// A click on either one flips accelerometeer, and the joystick toggle, drawn second,
		// follows as its opposite.
		accelerometeer=GUI.Toggle(new Rect(Screen.width/1.66f, Screen.height/4.6f, Screen.width/20, Screen.width/20), !joysticc, string.Empty);
		joysticc=GUI.Toggle(new Rect(Screen.width/1.18f, Screen.height/4.6f, Screen.width/20, Screen.width/20), !accelerometeer, string.Empty);
		
		
		GUI.DrawTexture(new Rect (Screen.width / 10, Screen.height/2.7f, Screen.width / 5, Screen.height / 30), sound);
		// Volumes range from 0 to 1 and are stored on every GUI pass.
		soundSlider=GUI.HorizontalSlider(new Rect(Screen.width/2.5f, Screen.height/2.8f, Screen.width/2, Screen.height/20), soundSlider, 0, 1);
		PlayerPrefs.SetFloat("soundVol", soundSlider);

		GUI.DrawTexture(new Rect (Screen.width / 10, Screen.height/2.05f, Screen.width / 5, Screen.height / 30), music);
		musicSlider=GUI.HorizontalSlider(new Rect(Screen.width/2.5f, Screen.height/2.1f, Screen.width/2, Screen.height/20), musicSlider, 0, 1);
		PlayerPrefs.SetFloat("musicVol", musicSlider);
		
		
		GUI.DrawTexture(new Rect (Screen.width / 10, Screen.height/1.62f, Screen.width / 5, Screen.height / 30), tips);
		GUI.DrawTexture(new Rect (Screen.width / 2.5f, Screen.height / 1.6f, Screen.width / 20, Screen.height / 30), yess);
		GUI.DrawTexture(new Rect (Screen.width / 1.6f, Screen.height / 1.6f, Screen.width / 25, Screen.height / 30), noo);
		// Tips use the same paired-toggle scheme; Update saves yes as showtips 0.
		yes=GUI.Toggle(new Rect(Screen.width/2.146f, Screen.height/1.7f, Screen.width/20, Screen.width/20), !no, string.Empty);
		no=GUI.Toggle(new Rect(Screen.width/1.48f, Screen.height/1.7f, Screen.width/20, Screen.width/20), !yes, string.Empty);
		
		
		
		
		
		
		
		// The button has no text; skinButtonBack gives it its look.
		if (GUI.Button (new Rect (Screen.width / 1.3f, Screen.height / 1.2f, Screen.width / 6, Screen.height / 10), string.Empty)) 
		{
			PlayerPrefs.SetString("loadScene", "menu");		
			Application.LoadLevelAsync("loading");
		}	
	}

}
