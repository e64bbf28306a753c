/*
 * Drives race scenes built from chosen player and opponent cars through simulated frames. It
 * checks checkpoints, lap timers, the results board, opponent driving and the speedometer. Each
 * test builds a RaceScene with only the cars it needs. It then advances time with scene.Step in a
 * loop until a condition holds, or with single Engine.Frame calls of a chosen length. Some tests
 * call a checkpoint's OnTriggerEnter directly with a car's collider instead of driving there.
 * Outcomes are read from PlayerPrefs flags such as start, Brake1 and Brake2, and from the timer
 * components that RaceScene.Timer finds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : Scene
{
	/// <summary>
	/// Steps in 0.02 second increments until the given game time has passed. The end is fixed from
	/// Time.time before the loop, so the last step can overshoot by up to one step.
	/// </summary>
	static void Run (RaceScene scene, float seconds)
	{
		for (float end = Time.time + seconds; Time.time < end; )
			scene.Step(0.02f);
	}

	[Fact]
	public void RaceStartsPassesEachCheckpointAndTheFinishSavesTheLap ()
	{
		RaceScene scene = new RaceScene("PlayerSuzukiLiana", "PlayerStig");
		// Full throttle stays set for the whole test, so every later step keeps the player car
		// driving.
		Input.axes["Vertical"] = 1;
		scene.Step(0.02f);
		Assert.Equal(1, PlayerPrefs.GetInt("start"));
		Assert.False(scene.checkpoints[1].Value.renderer.enabled);
		Assert.False(scene.tablo.active);

		timer lap = RaceScene.Timer(scene.suzuki).GetComponent<timer>();
		// The start checkpoint goes inactive once crossed, so this loop ends on the step where the
		// player car passes the start line.
		while (scene.checkpoints[0].Value.active)
			scene.Step(0.02f);
		// The player's crossing of the start line started the opponent's timer too.
		Assert.True(scene.checkpoints[1].Value.renderer.enabled);
		Assert.True(lap.GetTime2() > 0);
		Assert.Equal(lap.GetTime2(), RaceScene.Timer(scene.stig).GetComponent<timer>().GetTime2());

		// Brake1 is raised when the player finishes; the 60 second game-time bound ends the loop
		// if it never is.
		while (PlayerPrefs.GetInt("Brake1") == 0 && Time.time < 60)
			scene.Step(0.02f);
		Assert.All(scene.checkpoints.Take(4), c => Assert.False(c.Value.active));
		Assert.False(scene.checkpoints[4].Value.renderer.enabled);
		float time = lap.GetTime2();
		// Times are in milliseconds, so the lap must take between 10 and 20 seconds.
		Assert.InRange(time, 10000, 20000);

		// The board must still be hidden 0.9 seconds after the finish but shown by 1.6 seconds,
		// and the lap time must stay frozen meanwhile.
		Run(scene, 0.9f);
		Assert.False(scene.tablo.active);
		Run(scene, 0.7f);
		Assert.True(scene.tablo.active);
		Assert.Equal(time, lap.GetTime2());
		Assert.Equal(time, scene.board.getScoreAt(1));
		// The board's name entry is the time as 00:ss.fff; for 12345 ms that is 12 seconds and 345
		// ms, giving 00:12.345.
		Assert.Equal(string.Format("00:{0:00}.{1:000}", (int)time / 1000, (int)time % 1000), scene.board.getNameAt(1));
		Assert.Equal("Suzuki Liana", scene.board.getNameCarAt(1));
	}

	[Fact]
	public void OpponentFollowsTheWaypointsRoundTheTrackAndStopsAfterItsFinish ()
	{
		RaceScene scene = new RaceScene("PlayerStig");
		scene.Step(0.02f);
		AICar_Script stig = scene.stig.GetComponent<AICar_Script>();
		// The opponent's waypoints must be Cube1 to Cube12, in that order.
		Assert.Equal(Enumerable.Range(1, 12).Select(i => "Cube" + i), stig.waypoints.Select(w => w.name));

		Run(scene, 30);
		// Going more than ten units past one lap shows the opponent went round and beyond the
		// finish before braking to a stop.
		Assert.True(scene.distance[scene.stig] > RaceScene.Lap + 10);
		Assert.Equal(1, PlayerPrefs.GetInt("Brake2"));
		Assert.Equal(0, scene.stig.rigidbody.velocity.magnitude);
	}

	[Fact]
	public void FinishFlagsStopOnlyTheNamedOpponent ()
	{
		RaceScene scene = new RaceScene("PlayerStig", "PlayerJeremy");
		// The first frame runs with no flag; Brake2 is then set by hand, so the second frame shows
		// its effect on Stig alone.
		Engine.Frame(0.02f);
		PlayerPrefs.SetInt("Brake2", 1);
		Engine.Frame(0.02f);
		AICar_Script stig = scene.stig.GetComponent<AICar_Script>();
		AICar_Script jeremy = scene.jeremy.GetComponent<AICar_Script>();
		// On Brake2, Stig's motor torque drops to zero, 600 brake torque goes on the checked back
		// wheel and the other back wheel's sideways grip rises to 3000. Jeremy keeps negative
		// motor torque and no brake.
		Assert.Equal(0, stig.FrontLeftWheel.motorTorque);
		Assert.Equal(600, stig.BackLeftWheel.brakeTorque);
		Assert.Equal(3000, stig.BackRightWheel.sidewaysFriction.extremumValue);
		Assert.True(jeremy.FrontLeftWheel.motorTorque < 0);
		Assert.Equal(0, jeremy.BackLeftWheel.brakeTorque);
	}

	[Fact]
	public void OpponentSteersTwiceAsHardTowardsTheSharpWaypoints ()
	{
		RaceScene scene = new RaceScene("PlayerStig");
		AICar_Script stig = scene.stig.GetComponent<AICar_Script>();
		Engine.Frame(0.02f);
		float steer = stig.FrontLeftWheel.steerAngle;
		Assert.NotEqual(0, steer);
		// Renaming the current target to Cube6 makes it a sharp waypoint, so the steer angle must
		// double, to three decimals.
		stig.waypoints[0].name = "Cube6";
		Engine.Frame(0.02f);
		Assert.Equal(2 * steer, stig.FrontLeftWheel.steerAngle, 3);
	}

	[Fact]
	public void OpponentEngineSoundIsMutedWhileAPlayerCarIsActive ()
	{
		RaceScene scene = new RaceScene("PlayerSuzukiLiana", "PlayerStig");
		scene.stig.rigidbody.velocity = new Vector3(0, 0, 20);
		Engine.Frame(0.02f);
		Assert.Equal(0, scene.stig.audio.volume);

		scene = new RaceScene("PlayerStig");
		scene.stig.rigidbody.velocity = new Vector3(0, 0, 20);
		Engine.Frame(0.02f);
		// Alone, the moving opponent plays at full volume with pitch 0.6 at this speed.
		Assert.Equal(0.6f, scene.stig.audio.pitch, 3);
		Assert.Equal(1, scene.stig.audio.volume, 3);
	}

	[Fact]
	public void CheckpointNotYetShownIgnoresThePlayer ()
	{
		RaceScene scene = new RaceScene("PlayerSuzukiLiana");
		Engine.Frame(0.02f);
		// Checkpoint 1 is still hidden, so a direct trigger by the player neither deactivates it
		// nor reveals checkpoint 2.
		scene.checkpoints[1].Value.SendMessage("OnTriggerEnter", scene.suzuki.GetComponent<Collider>());
		Assert.True(scene.checkpoints[1].Value.active);
		Assert.False(scene.checkpoints[2].Value.renderer.enabled);
	}

	[Fact]
	public void OpponentsTimerStopsAtTheFinishOnlyAfterThePreFinishCheckpoint ()
	{
		RaceScene scene = new RaceScene("PlayerSuzukiLiana", "PlayerStig");
		Engine.Frame(0.02f);
		Collider stig = scene.stig.GetComponent<Collider>();
		timer lap = RaceScene.Timer(scene.stig).GetComponent<timer>();
		// The opponent crosses the start and then the finish (checkpoint 4) without checkpoint 3.
		// This neither raises Brake2 nor stops the timer, which has run for two one-second frames,
		// giving 2000 ms.
		scene.checkpoints[0].Value.SendMessage("OnTriggerEnter", stig);
		Engine.Frame(1);
		scene.checkpoints[4].Value.SendMessage("OnTriggerEnter", stig);
		Engine.Frame(1);
		Assert.Equal(0, PlayerPrefs.GetInt("Brake2"));
		Assert.Equal(2000, lap.GetTime2(), 0);

		// After checkpoint 3 the finish counts: Brake2 rises and the third frame adds nothing,
		// leaving 2000 ms.
		scene.checkpoints[3].Value.SendMessage("OnTriggerEnter", stig);
		scene.checkpoints[4].Value.SendMessage("OnTriggerEnter", stig);
		Engine.Frame(1);
		Assert.Equal(1, PlayerPrefs.GetInt("Brake2"));
		Assert.Equal(2000, lap.GetTime2(), 0);
	}

	[Fact]
	public void ChosenCarsAppearWithTheirChildren ()
	{
		RaceScene scene = new RaceScene("PlayerKiaCeed", "PlayerJeremy");
		Engine.Frame(0.02f);
		// In scene.cars the Kia is second and Jeremy fourth; the unchosen cars, timers included,
		// stay inactive.
		Assert.Equal(new[] { false, true, false, true }, scene.cars.Select(c => c.active));
		Assert.True(RaceScene.Timer(scene.kia).active);
		Assert.All(scene.jeremy.GetComponentsInChildren<WheelCollider>(), w => Assert.True(w.active));
		Assert.False(RaceScene.Timer(scene.suzuki).active);
	}

	[Fact]
	public void SpeedometerFollowsTheFirstActiveCar ()
	{
		RaceScene scene = new RaceScene("PlayerKiaCeed", "PlayerStig");
		scene.kia.rigidbody.velocity = new Vector3(0, 0, 50);
		Engine.Frame(0.02f);
		// 50 units per second shows as 136.5. The needle maps 0 to 200 onto -120 to 120 degrees,
		// so it sits at -120 + 240 * 136.5 / 200 = 43.8.
		Assert.Equal(136.5f, scene.speedo.speed, 2);
		Assert.Equal(-120 + 240 * 136.5f / 200, GUIUtility.rotation, 2);
		Assert.Equal(new[] { "dial", "needle" }, GUI.shown.GetRange(0, 2));

		// At 100 the shown speed is capped at 265 rather than 273, and the needle stops at its 120
		// degree end.
		scene = new RaceScene("PlayerStig");
		scene.stig.rigidbody.velocity = new Vector3(0, 0, 100);
		Engine.Frame(0.02f);
		Assert.Equal(265, scene.speedo.speed, 2);
		Assert.Equal(120, GUIUtility.rotation, 2);
	}
}
