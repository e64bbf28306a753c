using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part for one race: stores the menu's choices, builds the race scene, holds
/// the accelerator (Vertical axis 1) and runs frames until the board has taken the player's lap.
/// Cars to race may be named on the command line (PlayerSuzukiLiana, PlayerKiaCeed, PlayerStig,
/// PlayerJeremy); with none, PlayerSuzukiLiana and PlayerStig race.
/// </summary>
public static class Program
{
	public static int Main (string[] args)
	{
		string[] chosen = args.Length > 0 ? args : new string[] { "PlayerSuzukiLiana", "PlayerStig" };
		Console.WriteLine("The menu's choices, stored in PlayerPrefs: " + string.Join(", ", chosen) + "; sound and music volume 1; buttons, not tilt.");
		RaceScene scene = new RaceScene(chosen);
		scene.log = text => Console.WriteLine(string.Format("{0,6:0.00}s  {1}", Time.time, text));
		Input.axes["Vertical"] = 1;
		float finishedAt = -1;
		for (int frame = 1; frame <= 10000; frame++) {
			scene.Step(0.02f);
			if (frame % 250 == 0)
				scene.log(string.Format("speedometer {0:0} (needle at {1:0} degrees)", scene.speedo.speed, GUIUtility.rotation));
			if (finishedAt < 0 && PlayerPrefs.GetInt("Brake1") == 1)
				finishedAt = Time.time;
			// The board shows 1 s after the finish and takes the lap 0.5 s later.
			if (finishedAt >= 0 && Time.time > finishedAt + 1.6f) {
				foreach (GameObject car in scene.cars)
					if (car.active)
						Console.WriteLine(car.name + " lap time: " + RaceScene.Timer(car).GetComponent<controller>().timeString2);
				Console.WriteLine("Best laps:");
				foreach (string row in RaceScene.BoardRows())
					Console.WriteLine("  " + row);
				return 0;
			}
		}
		Console.WriteLine("The race did not finish.");
		return 1;
	}
}
