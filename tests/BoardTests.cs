/*
 * Tests the lap board, a highScore drawn by a standardTop10GUI, through the rows
 * RaceScene.BoardRows reads back: ranking by lower time, clearing by a click, rank queries, name
 * handling, a full board, and a second highScore loading the same laps.
 */
using UnityEngine;
using Xunit;

public class BoardTests : Scene
{
	highScore board;

	public BoardTests ()
	{
		GameObject tablo = Make("tablo");
		board = tablo.AddComponent<highScore>();
		tablo.AddComponent<standardTop10GUI>().scoreManager = board;
	}

	[Fact]
	public void BoardRanksLapsByLowerTimeAndClearScoresResetsIt ()
	{
		// One Frame wakes, starts and draws both behaviours, and an empty board shows ten
		// placeholder rows.
		Engine.Frame(0.02f);
		Assert.Equal(10, RaceScene.BoardRows().Count);
		Assert.Equal("1. 0 --------------", RaceScene.BoardRows()[0]);

		board.submitLocalScore("01:10.000", 70000, "Kia Cee'd");
		board.submitLocalScore("01:05.000", 65000, "Suzuki Liana");
		Engine.Frame(0.02f);
		Assert.Equal("1. 01:05.000 Suzuki Liana", RaceScene.BoardRows()[0]);
		Assert.Equal("2. 01:10.000 Kia Cee'd", RaceScene.BoardRows()[1]);
		Assert.Equal("3. 0 --------------", RaceScene.BoardRows()[2]);
		Assert.Equal(10, RaceScene.BoardRows().Count);

		// On the 800 by 480 screen this clicks (400, 380). Frame clears GUI.click after OnGUI, so
		// the second Frame redraws with no click pending.
		GUI.click = new Vector2(Screen.width / 2, Screen.height / 2 + 140);
		Engine.Frame(0.02f);
		Engine.Frame(0.02f);
		Assert.Equal("1. 0 --------------", RaceScene.BoardRows()[0]);
	}

	[Fact]
	public void LapsThatPlaceNamesThatChangeAndALaterSetupThatLoads ()
	{
		Engine.Frame(0.02f);
		Assert.True(board.didGetHighScore(65000));
		Assert.Equal(1, board.getHighScoreRank(65000));
		Assert.False(board.didGetHighScore(0));
		// A lap of 0 does not place, so rank 1 keeps the placeholder name "0".
		board.submitLocalScore("zero", 0, "Kia Cee'd");
		Assert.Equal("0", board.getNameAt(1));
		board.submitLocalScore("", 5000, "Kia Cee'd");
		Assert.Equal("Anon", board.getNameAt(1));
		board.submitLocalScore("a very long name", 4000, "Kia Cee'd");
		Assert.Equal("a very lon", board.getNameAt(1));
		// Laps 3001 to 3009 take ranks 1 to 9, which leaves 4000 tenth and pushes 5000 off; so
		// 3500 would rank 10, and 5000 gets rank 0.
		for (int i = 1; i <= 9; i++)
			board.submitLocalScore("lap" + i, 3000 + i, "Suzuki Liana");
		Assert.Equal("lap1", board.getNameAt(1));
		Assert.Equal("a very lon", board.getNameAt(10));
		Assert.Equal(10, board.getHighScoreRank(3500));
		Assert.False(board.didGetHighScore(5000));
		Assert.Equal(0, board.getHighScoreRank(5000));

		highScore later = Make("tablo").AddComponent<highScore>();
		later.setUpScores();
		Assert.Equal("lap1", later.getNameAt(1));
		Assert.Equal(4000, later.getScoreAt(10));
	}
}
