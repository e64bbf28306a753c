/*
 * Keeps best-lap boards of names, car names and scores in PlayerPrefs, where a lower score ranks
 * higher and unused slots hold 9999999. setUpScores picks a board by index and loads it, or fills
 * it with defaults and marks it as created. Keys join the board index, a field name and a slot, so
 * board 0, slot 3 stores its score under "0leaderBoardScore3". The in-memory arrays mirror the
 * stored slots, and submitLocalScore inserts into them and then writes every slot back through
 * saveScores.
 */
using UnityEngine;

[System.Serializable]
public class highScore : MonoBehaviour
{
	public float maxNameLength = 10;
	/// <summary>
	/// Held as a float but cast to int for array sizes; slots run from 0 to numberOfScores - 1.
	/// </summary>
	public float numberOfScores = 10;
	private bool doneSetup = false;
	/// <summary>
	/// Shared by the rank methods; a value of numberOfScores + 1 means the score fits no slot.
	/// </summary>
	private float rank = 0;
	private string[] names;
	private string[] namesCar;
	private float[] scores;
	private float scoreBoardIndex = 0;
	
	public virtual   void  setUpScores (){
		scoreBoardIndex = 0;
		checkScores();
	}
	
	public virtual   void  setUpScores (float boardIndex){
		scoreBoardIndex = boardIndex;
		checkScores();
	}
	
	public virtual   void  checkScores (){
		// A stored 2 marks a board already written; any other value, including 0 for a missing
		// key, rebuilds the defaults.
		if ((PlayerPrefs.GetFloat("hasLeaderboard" + scoreBoardIndex)) == 2) {
			loadScores();
		} else {
			buildDefaultTable();
			PlayerPrefs.SetFloat("hasLeaderboard" + scoreBoardIndex, 2);
		}
	}
	
	public virtual   void  resetAllScores (){
		buildDefaultTable();
	}
	
	public virtual   void  buildDefaultTable (){
		for (int i = 0; (i < numberOfScores); i++) {
			// Defaults are the name "0", a dashed car name, and a score of 9999999 that any
			// positive lower lap beats.
			PlayerPrefs.SetString("" + scoreBoardIndex + "leaderBoardName" + i, "0");
			PlayerPrefs.SetString("" + scoreBoardIndex + "leaderBoardNameCar" + i, "--------------");
			PlayerPrefs.SetFloat("" + scoreBoardIndex + "leaderBoardScore" + i, 9999999);
		}
		names = new string[(int)(numberOfScores)];
		namesCar = new string[(int)(numberOfScores)];
		scores = new float[(int)(numberOfScores)];
		loadScores();
		doneSetup = true;
	}
	
	public virtual   string  getNameAt (float index){
		if (!(doneSetup)) {
			Debug.LogError("ERROR: Leaderboard not set up and something is calling getFormattedStringAt.");
		}
		// Takes a 1-based position, so index 1 reads slot 0; when the board is not set up the
		// error is only logged and the read still proceeds.
		return names[(int)((index - 1))];
	}
	
	public virtual   string  getNameCarAt (float index){
		if (!(doneSetup)) {
			Debug.LogError("ERROR: Leaderboard not set up and something is calling getFormattedStringAt.");
		}
		return namesCar[(int)((index - 1))];
	}
	
	public virtual   float  getScoreAt (float index){
		if (!(doneSetup)) {
			Debug.LogError("ERROR: Leaderboard not set up and something is calling getFormattedStringAt.");
		}
		return scores[(int)((index - 1))];
	}
	
	public virtual   bool  didGetHighScore (float aScore){
		// Rank ends as the lowest index whose stored score is greater than aScore, as in
		// submitLocalScore; true only when such a slot exists.
		rank = (numberOfScores + 1);
		{
			float i = (numberOfScores - 1);
			while ((i) > -1) {
				if (scores[(int)(i)] > aScore && aScore > 0) {
					rank = i;
				}
				i -= 1;
			}
		}
		if (rank >= numberOfScores) {
			return false;
		} else {
			return true;
		}
	}
	
	/// <summary>
	/// With slots 50, 60 and then defaults, a score of 55 ends with rank 1 and returns position 2;
	/// a score of 0 or less, or one not lower than any slot, returns 0.
	/// </summary>
	public virtual   float  getHighScoreRank (float aScore){
		rank = (numberOfScores + 1);
		{
			float i = (numberOfScores - 1);
			while ((i) > -1) {
				if (scores[(int)(i)] > aScore && aScore > 0) {
					rank = i;
				}
				i -= 1;
			}
		}
		if (rank >= numberOfScores) {
			return 0;
		} else {
			return (rank + 1);
		}
	}
	
	public virtual   void  submitLocalScore (string playerName, float theScore, string carName){
		if (!(doneSetup)) {
			Debug.LogError("ERROR: Leaderboard not set up and something is calling submitLocalScore.");
		}
		// Empty names become "Anon", and longer names are cut to maxNameLength characters.
		if (playerName == string.Empty) {
			playerName = "Anon";
		}
		if (playerName.Length > maxNameLength) {
			playerName = playerName.Substring(0,(int)(maxNameLength));
		}
		rank = (numberOfScores + 1);
		{
			float i = (numberOfScores - 1);
			while ((i) > -1) {
				if (scores[(int)(i)] > theScore && theScore > 0) {
					rank = i;
				}
				i -= 1;
			}
		}
		float[] tempScores = new float[(int)(numberOfScores)];
		string[] tempNames = new string[(int)(numberOfScores)];
		string[] tempNamesCar = new string[(int)(numberOfScores)];
		{
			// Builds the new table from the bottom: slots below rank take the entry one above, so
			// the last entry drops off, rank takes the new entry, and slots above it stay. When
			// rank is numberOfScores + 1, every slot is copied unchanged.
			float j = (numberOfScores - 1);
			while ((j) > -1) {
				if (j > rank) {
					tempScores[(int)(j)] = scores[(int)((j - 1))];
					tempNames[(int)(j)] = names[(int)((j - 1))];
					tempNamesCar[(int)(j)] = namesCar[(int)((j - 1))];
				} else {
					if (j == rank) {
						tempScores[(int)(j)] = theScore;
						tempNames[(int)(j)] = playerName;
						tempNamesCar[(int)(j)] = carName;
					} else {
						tempScores[(int)(j)] = scores[(int)(j)];
						tempNames[(int)(j)] = names[(int)(j)];
						tempNamesCar[(int)(j)] = namesCar[(int)(j)];
					}
				}
				j -= 1;
			}
		}
		for (int i = 0; i < numberOfScores; i++) {
			names[i] = tempNames[i];
			namesCar[i] = tempNamesCar[i];
			scores[i] = tempScores[i];
		}
		saveScores();
	}
	
	public virtual   void  saveScores (){
		for (int i = 0; (i < numberOfScores); i++) {
			PlayerPrefs.SetString("" + scoreBoardIndex + "leaderBoardName" + i, names[i]);
			PlayerPrefs.SetString("" + scoreBoardIndex + "leaderBoardNameCar" + i, namesCar[i]);
			PlayerPrefs.SetFloat("" + scoreBoardIndex + "leaderBoardScore" + i, scores[i]);
		}
	}
	
	public virtual   void  loadScores (){
		// Reallocates at numberOfScores, so a change to that field takes effect on the next load.
		names = new string[(int)(numberOfScores)];
		namesCar = new string[(int)(numberOfScores)];
		scores = new float[(int)(numberOfScores)];
		for (int i = 0; (i < numberOfScores); i++) {
			names[i] = PlayerPrefs.GetString("" + scoreBoardIndex + "leaderBoardName" + i);
			namesCar[i] = PlayerPrefs.GetString("" + scoreBoardIndex + "leaderBoardNameCar" + i);
			scores[i] = PlayerPrefs.GetFloat("" + scoreBoardIndex + "leaderBoardScore" + i);
		}
		doneSetup = true;
	}
	
	public virtual void Main (){}
}
