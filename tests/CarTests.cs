/*
 * Drives the car scripts of a RaceScene by setting Input, touches, wheel rpm and trigger messages
 * directly, then runs Frames and checks torque, steering, brakes, sideways grip, button colours,
 * gears and sounds. Frame simulates no collisions, so triggers are sent with SendMessage.
 */
using UnityEngine;
using Xunit;

public class CarTests : Scene
{
	/// <summary>
	/// Engine torque 600 over the first gear ratio 4.31, negated because these cars drive forward
	/// with negative torque: about -139.2.
	/// </summary>
	const float FirstGearTorque = -600 / 4.31f;

	static void SetRpm (GameObject car, float rpm)
	{
		foreach (WheelCollider wheel in car.GetComponentsInChildren<WheelCollider>())
			wheel.rpm = rpm;
	}

	[Fact]
	public void KeyboardDrivesSteersAndHandbrakesOnlyOnceTheRaceHasStarted ()
	{
		RaceScene scene = new RaceScene("PlayerSuzukiLiana");
		PlayerCar_Script car = scene.suzuki.GetComponent<PlayerCar_Script>();
		Input.axes["Vertical"] = 1;
		Input.axes["Horizontal"] = -0.5f;
		Input.keys.Add(KeyCode.Space);
		// Vertical 1 puts first-gear torque on both front wheels, and Horizontal -0.5 steers -5.
		// Space brakes the rear with 600 and drops the rear sideways grip from RaceScene's 20000
		// to 5000.
		Engine.Frame(0.02f);
		Assert.Equal(FirstGearTorque, car.FrontLeftWheel.motorTorque, 3);
		Assert.Equal(FirstGearTorque, car.FrontRightWheel.motorTorque, 3);
		Assert.Equal(-5, car.FrontLeftWheel.steerAngle);
		Assert.Equal(-5, car.FrontRightWheel.steerAngle);
		Assert.Equal(600, car.BackLeftWheel.brakeTorque);
		Assert.Equal(5000, car.BackRightWheel.sidewaysFriction.extremumValue);

		Input.keys.Clear();
		PlayerPrefs.SetInt("start", 0);
		// Vertical is still held, yet with "start" at 0 the torque is 0. With Space released, the
		// rear brake and grip return to 0 and 20000.
		Engine.Frame(0.02f);
		Assert.Equal(0, car.FrontLeftWheel.motorTorque);
		Assert.Equal(0, car.BackRightWheel.brakeTorque);
		Assert.Equal(20000, car.BackLeftWheel.sidewaysFriction.extremumValue);
	}

	[Fact]
	public void TouchButtonsDriveHandbrakeAndSteerAndTheFinishKeepsTheRearBraked ()
	{
		RaceScene scene = new RaceScene("PlayerSuzukiLiana");
		PlayerCar_Script car = scene.suzuki.GetComponent<PlayerCar_Script>();
		car.MobileInput = true;
		// Gas, handbrake and left together give first-gear torque and a red gas button at alpha
		// 0.12. The rear is braked with grip 5000, and the steer is -10, twice the keyboard's
		// half-axis steer.
		Tap(TouchPhase.Stationary, scene.gasButton, scene.handButton, scene.leftButton);
		Assert.Equal(FirstGearTorque, car.FrontLeftWheel.motorTorque, 3);
		Assert.Equal(new Color(1, 0, 0, 0.12f), scene.gasButton.color);
		Assert.Equal(600, car.BackLeftWheel.brakeTorque);
		Assert.Equal(5000, car.BackRightWheel.sidewaysFriction.extremumValue);
		Assert.Equal(-10, car.FrontRightWheel.steerAngle);

		// Brake reverses the torque to about +139.2, and right steers +10.
		Tap(TouchPhase.Stationary, scene.breakButton, scene.rightButton);
		Assert.Equal(-FirstGearTorque, car.FrontLeftWheel.motorTorque, 3);
		Assert.Equal(10, car.FrontLeftWheel.steerAngle);

		// An Ended touch releases everything and greys the handbrake button.
		Tap(TouchPhase.Ended, scene.gasButton);
		Assert.Equal(0, car.FrontLeftWheel.motorTorque);
		Assert.Equal(0, car.FrontLeftWheel.steerAngle);
		Assert.Equal(0, car.BackLeftWheel.brakeTorque);
		Assert.Equal(20000, car.BackRightWheel.sidewaysFriction.extremumValue);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.12f), scene.handButton.color);

		// Brake1, the flag Program watches for the finish, keeps the rear at brake 100 and grip
		// 5000 with no touch held.
		PlayerPrefs.SetInt("Brake1", 1);
		Tap(TouchPhase.Ended, scene.gasButton);
		Assert.Equal(100, car.BackLeftWheel.brakeTorque);
		Assert.Equal(5000, car.BackRightWheel.sidewaysFriction.extremumValue);
	}

	[Fact]
	public void TiltSteersAndMovesTheSideButtonsOffScreen ()
	{
		RaceScene scene = new RaceScene("PlayerSuzukiLiana");
		PlayerPrefs.SetInt("accel", 1);
		PlayerCar_Script car = scene.suzuki.GetComponent<PlayerCar_Script>();
		car.MobileInput = true;
		Input.acceleration = new Vector3(0.5f, -0.866f, 0);
		// With "accel" at 1, the side buttons move to x 10, which HitTest scales to 8000 pixels on
		// the 800-wide screen, beyond any touch. A tilt of (0.5, -0.866) steers 6.
		Engine.Frame(0.02f);
		Assert.Equal(10, scene.leftButton.transform.position.x);
		Assert.Equal(10, scene.rightButton.transform.position.x);
		Assert.Equal(6, car.FrontLeftWheel.steerAngle, 2);

		Input.acceleration = new Vector3(0.5f, -0.02f, 0);
		// A tilt whose y is near zero, (0.5, -0.02), gives no steering.
		Engine.Frame(0.02f);
		Assert.Equal(0, car.FrontRightWheel.steerAngle);
	}

	[Fact]
	public void GearsFollowEngineRpmAndEngineSoundFollowsSpeedAndVolume ()
	{
		RaceScene scene = new RaceScene("PlayerSuzukiLiana", "PlayerStig");
		PlayerPrefs.SetFloat("soundVol", 0.5f);
		PlayerCar_Script car = scene.suzuki.GetComponent<PlayerCar_Script>();
		AICar_Script stig = scene.stig.GetComponent<AICar_Script>();
		SetRpm(scene.suzuki, 1000);
		SetRpm(scene.stig, 1000);
		scene.suzuki.rigidbody.velocity = new Vector3(0, 0, 20);
		// With rpm set directly, both scripts pick gear 1 at 1000 rpm and drop to gear 0 at 300.
		// At speed 20 the pitch is 0.9, and the volume follows soundVol 0.5.
		Engine.Frame(0.02f);
		Assert.Equal(1, car.CurrentGear);
		Assert.Equal(1, stig.CurrentGear);
		Assert.Equal(0.9f, scene.suzuki.audio.pitch, 3);
		Assert.Equal(0.5f, scene.suzuki.audio.volume, 3);

		SetRpm(scene.suzuki, 300);
		SetRpm(scene.stig, 300);
		Engine.Frame(0.02f);
		Assert.Equal(0, car.CurrentGear);
		Assert.Equal(0, stig.CurrentGear);
	}

	[Fact]
	public void GrassLowersGripAndTorqueAndItsSoundReplacesTheSlipSounds ()
	{
		RaceScene scene = new RaceScene("PlayerSuzukiLiana");
		PlayerCar_Script car = scene.suzuki.GetComponent<PlayerCar_Script>();
		GameObject grass = Make("Grass", typeof(Collider), typeof(AudioSource));
		grass.tag = "grassCollider";
		grassSound sound = grass.AddComponent<grassSound>();
		sound.Playaer = scene.suzuki;
		sound.Slip = Make("Slip", typeof(AudioSource));
		sound.SlipStart = Make("SlipStart", typeof(AudioSource));
		Input.axes["Vertical"] = 1;
		Engine.Frame(0.02f);

		// At speed 1 the grass stays silent. At speed 10 it plays at pitch 1.025 and mutes Slip,
		// and the car gets 0.8 of its torque and half its front grip, 10000.
		scene.suzuki.rigidbody.velocity = new Vector3(0, 0, 1);
		scene.suzuki.SendMessage("OnTriggerStay", grass.GetComponent<Collider>());
		grass.SendMessage("OnTriggerStay", scene.suzuki.GetComponent<Collider>());
		Assert.False(grass.audio.isPlaying);
		scene.suzuki.rigidbody.velocity = new Vector3(0, 0, 10);
		grass.SendMessage("OnTriggerStay", scene.suzuki.GetComponent<Collider>());
		Engine.Frame(0.02f);
		Assert.Equal(0.8f * FirstGearTorque, car.FrontLeftWheel.motorTorque, 3);
		Assert.Equal(10000, car.FrontRightWheel.sidewaysFriction.extremumValue);
		Assert.Equal(10000, car.FrontLeftWheel.sidewaysFriction.extremumValue);
		Assert.True(grass.audio.isPlaying);
		Assert.Equal(1.025f, grass.audio.pitch, 3);
		Assert.Equal(0, sound.Slip.audio.volume);

		// Leaving the grass restores full torque and grip and sets the slip sounds to 0.5 and 0.4.
		scene.suzuki.SendMessage("OnTriggerExit", grass.GetComponent<Collider>());
		grass.SendMessage("OnTriggerExit", scene.suzuki.GetComponent<Collider>());
		Engine.Frame(0.02f);
		Assert.Equal(FirstGearTorque, car.FrontLeftWheel.motorTorque, 3);
		Assert.Equal(20000, car.FrontLeftWheel.sidewaysFriction.extremumValue);
		Assert.Equal(0.5f, sound.Slip.audio.volume);
		Assert.Equal(0.4f, sound.SlipStart.audio.volume);
	}
}
