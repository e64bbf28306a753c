/*
 * Draws a best-laps window from a highScore board, a button that clears it, and a name-entry
 * window that submits to the board while newHighScore is set.
 */
using UnityEngine;

[System.Serializable]
public class standardTop10GUI : MonoBehaviour
{
	
	public highScore scoreManager;
	public GUISkin uiSkin;
	/// <summary>
	/// Both windows are centred using the screen size at the time the component is created.
	/// </summary>
	private Rect highScoresWindowRect = new Rect((Screen.width / 2 - 180), (Screen.height / 2 - 128), 360, 256);
	private Rect enterNameWindowRect = new Rect((Screen.width / 2 - 150), (Screen.height / 2 - 85), 300, 170);
	private string nameInput = string.Empty;
	private bool newHighScore = false;
	private float gameScore = 0;
	
	public virtual   void  Start (){
		scoreManager.setUpScores();
		newHighScore = scoreManager.didGetHighScore(gameScore);
	}
	
	public virtual   void  OnGUI (){
		if (uiSkin) {
			GUI.skin = uiSkin;
		}
		if (newHighScore) {
			enterNameWindowRect = GUI.Window(1, enterNameWindowRect, (int windowId) => DoEnterNameWindow(), "Congratulations!");
		}
		highScoresWindowRect = GUI.Window(2, highScoresWindowRect, (int windowId) => DoHighScoresWindow(), "Best laps");
		if (GUI.Button(new Rect((Screen.width / 2 - 70), (Screen.height / 2 + 128), 140, 32), "CLEAR SCORES")) {
			scoreManager.resetAllScores();
		}
	}
	
	public virtual   void  DoHighScoresWindow (){
		// Rows are 1-based to match getNameAt and fixed at 10, so the board needs at least 10
		// slots; lap times are not shown.
		for (int i = 1; (i <= 10); i++) {
			GUI.Label(new Rect(20, 20 + (i * 20), 256, 64), i + ".", "Score");
			GUI.Label(new Rect(100, 20 + (i * 20), 256, 64), scoreManager.getNameAt(i), "Score");
			GUI.Label(new Rect(220, 20 + (i * 20), 256, 64), scoreManager.getNameCarAt(i), "Score");
		}
	}
	
	public virtual   void  DoEnterNameWindow (){
		GUI.Label(new Rect(0, 35, 300, 250), "You made it on to the score board!\n" + "Final score " + gameScore + "\n" + "Enter your name:");
		// The 10-character limit matches highScore's default maxNameLength; the car name is
		// submitted empty.
		nameInput = GUI.TextField(new Rect(40, 100, 220, 32), nameInput, 10);
		if (GUI.Button(new Rect(40, 130, 220, 32), "SUBMIT SCORE")) {
			scoreManager.submitLocalScore(nameInput, gameScore, string.Empty);
			newHighScore = false;
		}
	}
	
	public virtual void Main (){}
}
