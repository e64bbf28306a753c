using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : Scene
{
	static void Run (RaceScene scene, float seconds)
	{
		for (float end = Time.time + seconds; Time.time < end; )
			scene.Step(0.02f);
	}

	[Fact]
	public void RaceStartsPassesEachCheckpointAndTheFinishSavesTheLap ()
	{
		RaceScene scene = new RaceScene("PlayerSuzukiLiana", "PlayerStig");
		Input.axes["Vertical"] = 1;
		scene.Step(0.02f);
		Assert.Equal(1, PlayerPrefs.GetInt("start"));
		Assert.False(scene.checkpoints[1].Value.renderer.enabled);
		Assert.False(scene.tablo.active);

		timer lap = RaceScene.Timer(scene.suzuki).GetComponent<timer>();
		while (scene.checkpoints[0].Value.active)
			scene.Step(0.02f);
		// The player's crossing of the start line started the opponent's timer too.
		Assert.True(scene.checkpoints[1].Value.renderer.enabled);
		Assert.True(lap.GetTime2() > 0);
		Assert.Equal(lap.GetTime2(), RaceScene.Timer(scene.stig).GetComponent<timer>().GetTime2());

		while (PlayerPrefs.GetInt("Brake1") == 0 && Time.time < 60)
			scene.Step(0.02f);
		Assert.All(scene.checkpoints.Take(4), c => Assert.False(c.Value.active));
		Assert.False(scene.checkpoints[4].Value.renderer.enabled);
		float time = lap.GetTime2();
		Assert.InRange(time, 10000, 20000);

		Run(scene, 0.9f);
		Assert.False(scene.tablo.active);
		Run(scene, 0.7f);
		Assert.True(scene.tablo.active);
		Assert.Equal(time, lap.GetTime2());
		Assert.Equal(time, scene.board.getScoreAt(1));
		Assert.Equal(string.Format("00:{0:00}.{1:000}", (int)time / 1000, (int)time % 1000), scene.board.getNameAt(1));
		Assert.Equal("Suzuki Liana", scene.board.getNameCarAt(1));
	}

	[Fact]
	public void OpponentFollowsTheWaypointsRoundTheTrackAndStopsAfterItsFinish ()
	{
		RaceScene scene = new RaceScene("PlayerStig");
		scene.Step(0.02f);
		AICar_Script stig = scene.stig.GetComponent<AICar_Script>();
		Assert.Equal(Enumerable.Range(1, 12).Select(i => "Cube" + i), stig.waypoints.Select(w => w.name));

		Run(scene, 30);
		Assert.True(scene.distance[scene.stig] > RaceScene.Lap + 10);
		Assert.Equal(1, PlayerPrefs.GetInt("Brake2"));
		Assert.Equal(0, scene.stig.rigidbody.velocity.magnitude);
	}
}
