using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the race scene from the game's classes, wired as Unity's scene would wire them, on a
/// round track; then plays the physics' part: moves the cars that their scripts drive forward
/// and sends them through the checkpoints' triggers.
/// </summary>
public class RaceScene
{
	public const float Radius = 100;
	public static readonly float Lap = 2 * (float)Math.PI * Radius;
	public static readonly string[] CarFlags = { "PlayerSuzukiLiana", "PlayerKiaCeed", "PlayerStig", "PlayerJeremy" };

	public GameObject suzuki, kia, stig, jeremy, waypointContainer, tablo;
	public GameObject[] cars;
	public GUITexture gasButton, breakButton, leftButton, rightButton, handButton, restartButton, pauseButton;
	public highScore board;
	public Speedo speedo;
	// Each checkpoint's trigger with its distance along the track.
	public List<KeyValuePair<float, GameObject>> checkpoints = new List<KeyValuePair<float, GameObject>>();
	public Action<string> log = text => { };
	public Dictionary<GameObject, float> distance = new Dictionary<GameObject, float>();
	Dictionary<GameObject, float> speed = new Dictionary<GameObject, float>();

	/// <summary>
	/// Stores the choices that the game's menu screens make before a race (the chosen cars, sound
	/// and music at full volume, buttons rather than tilt), then builds the scene.
	/// </summary>
	public RaceScene (params string[] chosen)
	{
		Engine.Clear();
		foreach (string flag in CarFlags)
			PlayerPrefs.SetInt(flag, Array.IndexOf(chosen, flag) >= 0 ? 1 : 0);
		PlayerPrefs.SetFloat("soundVol", 1);
		PlayerPrefs.SetFloat("musicVol", 1);
		PlayerPrefs.SetInt("accel", 0);

		waypointContainer = new GameObject("Waypoints");
		for (int i = 1; i <= 12; i++)
			Place(Child(waypointContainer, "Cube" + i), Lap * i / 12);
		gasButton = Button("GasButton", 0.85f, 0.1f);
		breakButton = Button("BreakButton", 0.7f, 0.1f);
		leftButton = Button("LeftButton", 0.05f, 0.1f);
		rightButton = Button("RightButton", 0.2f, 0.1f);
		handButton = Button("HandButton", 0.85f, 0.3f);
		restartButton = Button("RestartButton", 0.4f, 0.85f);
		pauseButton = Button("PauseButton", 0.5f, 0.85f);
		suzuki = Car("Suzuki", "Player", "PlayerTimer", 0);
		kia = Car("Kia", "Player", "PlayerTimerKia", 0);
		stig = Car("PStigCar", "Player2", "PlayerTimer2", -5);
		jeremy = Car("PJeremyCar", "Player3", "PlayerTimer3", -10);
		cars = new GameObject[] { suzuki, kia, stig, jeremy };
		enableCars enable = new GameObject("enableCars").AddComponent<enableCars>();
		enable.PlayerSuzukiLiana = suzuki;
		enable.PlayerKiaCeed = kia;
		enable.PlayerStig = stig;
		enable.PlayerJeremy = jeremy;

		tablo = new GameObject("tablo");
		board = tablo.AddComponent<highScore>();
		tablo.AddComponent<standardTop10GUI>().scoreManager = board;

		GameObject[] start = Posts("CheckpointStart", 10, true);
		GameObject[] first = Posts("Checkpoint1", Lap / 3, false);
		GameObject[] second = Posts("Checkpoint2", Lap * 2 / 3, false);
		GameObject[] predp = Posts("CheckpointPredp", Lap - 60, false);
		GameObject[] finish = Posts("CheckpointFinish", Lap + 10, false);
		CheckpointStart s = start[0].AddComponent<CheckpointStart>();
		s.thisObject = start[0];
		s.thisObjectt = start[1];
		s.checkPointNext = first[0];
		s.checkPointNextt = first[1];
		s.PlayerTimer = Timer(suzuki);
		s.PlayerTimerKia = Timer(kia);
		s.PlayerTimer2 = Timer(stig);
		s.PlayerTimer3 = Timer(jeremy);
		s.scoreManager = board;
		s.tablo = tablo;
		Between(first, second);
		Between(second, predp);
		CheckpointPredp p = predp[0].AddComponent<CheckpointPredp>();
		p.thisObject = predp[0];
		p.thisObjectt = predp[1];
		p.checkPointNext = finish[0];
		p.checkPointNextt = finish[1];
		CheckpointFinish f = finish[0].AddComponent<CheckpointFinish>();
		f.thisObject = finish[0];
		f.thisObjectt = finish[1];
		f.PlayerTimer = Timer(suzuki);
		f.PlayerTimerKia = Timer(kia);
		f.PlayerTimer2 = Timer(stig);
		f.PlayerTimer3 = Timer(jeremy);
		f.scoreManager = board;
		f.tablo = tablo;

		speedo = new GameObject("Speedo").AddComponent<Speedo>();
		speedo.Player = suzuki;
		speedo.PlayerKia = kia;
		speedo.Stig = stig;
		speedo.dialTex = new Texture2D { name = "dial" };
		speedo.needleTex = new Texture2D { name = "needle" };
		speedo.topSpeed = 200;
		speedo.stopAngle = -120;
		speedo.topSpeedAngle = 120;
	}

	public static Vector3 PointAt (float d)
	{
		return new Vector3(Radius * (float)Math.Sin(d / Radius), 0, Radius * (float)Math.Cos(d / Radius));
	}

	// The board's rows as standardTop10GUI drew them in the last frame: rank, time and car.
	public static List<string> BoardRows ()
	{
		List<string> rows = new List<string>();
		for (int i = GUI.shown.IndexOf("Best laps") + 1; i + 2 < GUI.shown.Count && GUI.shown[i].EndsWith("."); i += 3)
			rows.Add(GUI.shown[i] + " " + GUI.shown[i + 1] + " " + GUI.shown[i + 2]);
		return rows;
	}

	public static GameObject Timer (GameObject car)
	{
		return car.GetComponentsInChildren<timer>()[0].gameObject;
	}

	/// <summary>
	/// One frame: each active car speeds up while its front wheels drive it forward (negative
	/// torque) and slows down otherwise, moves along the track facing its way, and enters each
	/// active checkpoint it reaches; then the engine runs the scripts.
	/// </summary>
	public void Step (float deltaTime)
	{
		foreach (GameObject car in cars) {
			if (!car.active)
				continue;
			WheelCollider[] wheels = car.GetComponentsInChildren<WheelCollider>();
			float push = -wheels[0].motorTorque;
			float v = speed[car] = push > 0 ? Math.Min(speed[car] + 8 * deltaTime, 30 + push / 20) : Math.Max(speed[car] - 15 * deltaTime, 0);
			float before = distance[car];
			float after = distance[car] = before + v * deltaTime;
			Place(car, after);
			car.rigidbody.velocity = car.transform.forward * v;
			foreach (WheelCollider wheel in wheels)
				wheel.rpm = v * 30;
			foreach (KeyValuePair<float, GameObject> checkpoint in checkpoints) {
				if (before < checkpoint.Key && after >= checkpoint.Key && checkpoint.Value.active) {
					log(car.name + " enters " + checkpoint.Value.name);
					checkpoint.Value.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
				}
			}
		}
		Engine.Frame(deltaTime);
	}

	void Place (GameObject o, float d)
	{
		o.transform.position = PointAt(d);
		o.transform.LookAt(PointAt(d + 1));
	}

	static GameObject Child (GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.active = parent.active;
		return child;
	}

	static GUITexture Button (string name, float x, float y)
	{
		GUITexture button = new GameObject(name).AddComponent<GUITexture>();
		button.transform.position = new Vector3(x, y, 0);
		button.pixelInset = new Rect(0, 0, 64, 64);
		return button;
	}

	// A car stays inactive until enableCars turns it on, with its wheels and timer.
	GameObject Car (string name, string tag, string timerName, float d)
	{
		GameObject car = new GameObject(name);
		car.tag = tag;
		car.active = false;
		Place(car, d);
		distance[car] = d;
		speed[car] = 0;
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		car.AddComponent<Collider>();
		WheelCollider[] w = new WheelCollider[4];
		for (int i = 0; i < 4; i++) {
			w[i] = Child(car, "Wheel" + i).AddComponent<WheelCollider>();
			w[i].sidewaysFriction.extremumValue = 20000;
		}
		GameObject timerObject = Child(car, timerName);
		timerObject.AddComponent<controller>().timerObj2 = timerObject.AddComponent<timer>();
		float[] gears = { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
		if (tag == "Player") {
			PlayerCar_Script c = car.AddComponent<PlayerCar_Script>();
			c.FrontLeftWheel = w[0];
			c.FrontRightWheel = w[1];
			c.BackLeftWheel = w[2];
			c.BackRightWheel = w[3];
			c.GearRatio = gears;
			c.EngineTorque = 600;
			c.GasButton = gasButton;
			c.BreakButton = breakButton;
			c.LeftButton = leftButton;
			c.RightButton = rightButton;
			c.HandButton = handButton;
			c.RestartButton = restartButton;
			c.PauseButton = pauseButton;
		} else {
			AICar_Script c = car.AddComponent<AICar_Script>();
			c.FrontLeftWheel = w[0];
			c.FrontRightWheel = w[1];
			c.BackLeftWheel = w[2];
			c.BackRightWheel = w[3];
			c.GearRatio = gears;
			c.waypointContainer = waypointContainer;
			c.suzukiLiana = suzuki;
			c.kiaCeed = kia;
			c.RestartButton = restartButton;
			c.PauseButton = pauseButton;
		}
		return car;
	}

	// A checkpoint is a pair of posts; the first holds the trigger and the script.
	GameObject[] Posts (string name, float d, bool shown)
	{
		GameObject[] posts = { new GameObject(name), new GameObject(name + "Post") };
		foreach (GameObject post in posts) {
			Place(post, d);
			post.AddComponent<Renderer>().enabled = shown;
		}
		checkpoints.Add(new KeyValuePair<float, GameObject>(d, posts[0]));
		return posts;
	}

	static void Between (GameObject[] posts, GameObject[] next)
	{
		Checkpoint1_17 c = posts[0].AddComponent<Checkpoint1_17>();
		c.thisObject = posts[0];
		c.thisObjectt = posts[1];
		c.checkPointNext = next[0];
		c.checkPointNextt = next[1];
	}
}
