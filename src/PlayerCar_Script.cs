/*
 * Drives the player's car from the keyboard axes or from on-screen touch buttons, with optional
 * tilt steering. Each frame Update reads the start and Brake1 prefs set by the checkpoint scripts.
 * It then sets wheel torque, steering, brakes and rear grip, and derives drag, engine RPM, gear
 * and engine sound from speed. Grass triggers lower the grip and swap the torque value that Update
 * copies into EngineTorque.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerCar_Script : MonoBehaviour
{
	/// <summary>
	/// When false, Update uses the Vertical and Horizontal axes and the space key, and the touch
	/// buttons are never read.
	/// </summary>
	public bool MobileInput;

	public WheelCollider FrontLeftWheel;

	public WheelCollider FrontRightWheel;

	public WheelCollider BackLeftWheel;

	public WheelCollider BackRightWheel;

	public GUITexture GasButton;

	public GUITexture BreakButton;

	public GUITexture LeftButton;

	public GUITexture RightButton;

	public GUITexture HandButton;

	public GUITexture RestartButton;

	public GUITexture PauseButton;

	/// <summary>
	/// Sign multiplier for motor torque on the touch path: -1 while gas is held, 1 while brake is
	/// held, 0 after any touch ends. Gas gives the same sign as full forward on the keyboard path,
	/// which negates the Vertical axis.
	/// </summary>
	public int motorInputTouch = 1;

	/// <summary>
	/// Rear brake torque on the touch path. The handbrake sets it to 600 and any ended touch sets
	/// it to 0, so the initial 200 lasts only until the first touch ends.
	/// </summary>
	public float breakPower = 200f;

	public float[] GearRatio;

	public int CurrentGear;

	/// <summary>
	/// Overwritten every Update with EngineTorqueNow or 0, so the inspector value matters only as
	/// read in Awake.
	/// </summary>
	public float EngineTorque;

	private float EngineTorqueNormal;

	private float EngineTorqueGrass;

	private float EngineTorqueNow;

	public float MaxEngineRPM = 3000f;

	public float MinEngineRPM = 1000f;

	private float EngineRPM;

	private float rotationAngle;

	public bool accel;

	private int myspeed;

	public virtual void Awake()
	{
		// Captures the inspector torque before Update starts overwriting EngineTorque. Grass uses
		// 80% of it, so 500 becomes 400.
		EngineTorqueNormal = EngineTorque;
		EngineTorqueGrass = EngineTorque * 0.8f;
		EngineTorqueNow = EngineTorque;
		// Tilt steering turns on only when the accel pref is exactly 1.
		if (PlayerPrefs.GetInt("accel") == 1)
		{
			accel = true;
		}
		else
		{
			accel = false;
		}
	}

	public virtual void Start()
	{
		Vector3 centerOfMass = rigidbody.centerOfMass;
		// Lowers the local center of mass to y = -1.5 and keeps x and z, which makes the car
		// harder to roll.
		rigidbody.centerOfMass = new Vector3(centerOfMass.x, -1.5f, centerOfMass.z);
	}

	public virtual void Update()
	{
		// Until the start pref is 1 the car gets no engine torque; CheckpointStart sets that pref
		// in its Start.
		if (PlayerPrefs.GetInt("start") == 1)
		{
			EngineTorque = EngineTorqueNow;
		}
		else
		{
			EngineTorque = 0f;
		}
		if (accel)
		{
			// Tilt mode moves the left and right buttons to x = 10, outside the 0 to 1 viewport
			// range GUITextures use, and puts the handbrake button near the lower left.
			Vector3 leftPosition = LeftButton.transform.position;
			LeftButton.transform.position = new Vector3(10f, leftPosition.y, leftPosition.z);
			Vector3 rightPosition = RightButton.transform.position;
			RightButton.transform.position = new Vector3(10f, rightPosition.y, rightPosition.z);
			HandButton.transform.position = new Vector3(0.1f, 0.15f, 0f);
			// The tilt angle is the device's y acceleration against the absolute x, in degrees
			// divided by 10. For example, y = -0.5 and x = 0.5 give -45° and -4.5, which is past
			// the 2 dead zone, so the wheels steer toward 4.5.
			rotationAngle = Mathf.Rad2Deg * Mathf.Atan2(Input.acceleration.y, Mathf.Abs(Input.acceleration.x)) / 10f;
			if (Mathf.Abs(rotationAngle) > 2f)
			{
				// Mathf.Lerp clamps t to 1, and 1000 * deltaTime exceeds 1 at any usual frame
				// rate, so the angle is in effect set directly.
				FrontLeftWheel.steerAngle = Mathf.Lerp(FrontLeftWheel.steerAngle, -rotationAngle, 1000f * Time.deltaTime);
				FrontRightWheel.steerAngle = FrontLeftWheel.steerAngle;
			}
			else
			{
				FrontLeftWheel.steerAngle = Mathf.Lerp(FrontLeftWheel.steerAngle, 0f, 1000f * Time.deltaTime);
				FrontRightWheel.steerAngle = FrontLeftWheel.steerAngle;
			}
		}
		if (MobileInput)
		{
			// Touches are handled in array order, and later touches overwrite what earlier ones
			// set, so the last touch decides motorInputTouch.
			foreach (Touch touch in Input.touches)
			{
				// Gas responds in the Began, Moved and Stationary phases. The other buttons
				// respond only in Stationary, so they act from the frame after a finger lands.
				if (touch.phase == TouchPhase.Stationary && GasButton.HitTest(touch.position) || (touch.phase == TouchPhase.Moved && GasButton.HitTest(touch.position) || touch.phase == TouchPhase.Began && GasButton.HitTest(touch.position)))
				{
					motorInputTouch = -1;
					GasButton.color = Color.red;
					// Tints the button, then restores the low 0.12 alpha, because Color.red and
					// Color.grey carry full alpha.
					Color color = GasButton.color;
					GasButton.color = new Color(color.r, color.g, color.b, 0.12f);
				}
				else if (touch.phase == TouchPhase.Ended && !ReferenceEquals(GasButton, null))
				{
					// An Ended touch anywhere reaches this branch, since it never passes the phase
					// test above, so lifting any finger cuts the throttle.
					motorInputTouch = 0;
					GasButton.color = Color.grey;
					Color color = GasButton.color;
					GasButton.color = new Color(color.r, color.g, color.b, 0.12f);
				}
				if (touch.phase == TouchPhase.Stationary && BreakButton.HitTest(touch.position))
				{
					motorInputTouch = 1;
					BreakButton.color = Color.red;
					Color color = BreakButton.color;
					BreakButton.color = new Color(color.r, color.g, color.b, 0.12f);
				}
				else if (touch.phase == TouchPhase.Ended && !ReferenceEquals(BreakButton, null))
				{
					motorInputTouch = 0;
					BreakButton.color = Color.grey;
					Color color = BreakButton.color;
					BreakButton.color = new Color(color.r, color.g, color.b, 0.12f);
				}
				if (touch.phase == TouchPhase.Stationary && HandButton.HitTest(touch.position))
				{
					// Handbrake: heavy rear braking, with rear sideways grip cut from 20000 to
					// 5000 so the rear can slide.
					breakPower = 600;
					WheelFrictionCurve backLeftFriction = BackLeftWheel.sidewaysFriction;
					backLeftFriction.extremumValue = 5000f;
					BackLeftWheel.sidewaysFriction = backLeftFriction;
					WheelFrictionCurve backRightFriction = BackRightWheel.sidewaysFriction;
					backRightFriction.extremumValue = 5000f;
					BackRightWheel.sidewaysFriction = backRightFriction;
					HandButton.color = Color.red;
					Color color = HandButton.color;
					HandButton.color = new Color(color.r, color.g, color.b, 0.12f);
				}
				else if (touch.phase == TouchPhase.Ended && !ReferenceEquals(HandButton, null))
				{
					// Any ended touch releases the handbrake, leaves brakeTorque at 0 rather than
					// the initial 200, and restores rear grip to 20000.
					breakPower = 0;
					HandButton.color = Color.grey;
					Color color = HandButton.color;
					HandButton.color = new Color(color.r, color.g, color.b, 0.12f);
					WheelFrictionCurve backLeftFriction = BackLeftWheel.sidewaysFriction;
					backLeftFriction.extremumValue = 20000f;
					BackLeftWheel.sidewaysFriction = backLeftFriction;
					WheelFrictionCurve backRightFriction = BackRightWheel.sidewaysFriction;
					backRightFriction.extremumValue = 20000f;
					BackRightWheel.sidewaysFriction = backRightFriction;
				}
				if (touch.phase == TouchPhase.Stationary && LeftButton.HitTest(touch.position))
				{
					LeftButton.color = Color.red;
					Color color = LeftButton.color;
					LeftButton.color = new Color(color.r, color.g, color.b, 0.12f);
					// Steering speed falls as drag rises, and drag grows with speed. At speed 28,
					// drag is 0.1, and with deltaTime 0.02 that gives t = 0.4. At standstill drag
					// is 0, t becomes infinite and Lerp clamps it to 1.
					FrontLeftWheel.steerAngle = Mathf.Lerp(FrontLeftWheel.steerAngle, -10f, Time.deltaTime * 10f / rigidbody.drag / 5f);
					FrontRightWheel.steerAngle = FrontLeftWheel.steerAngle;
				}
				else if (touch.phase == TouchPhase.Ended && !ReferenceEquals(LeftButton, null))
				{
					// Any ended touch recenters the wheels, even one that was on another button.
					FrontLeftWheel.steerAngle = 0f;
					FrontRightWheel.steerAngle = 0f;
					LeftButton.color = Color.grey;
					Color color = LeftButton.color;
					LeftButton.color = new Color(color.r, color.g, color.b, 0.12f);
				}
				if (touch.phase == TouchPhase.Stationary && RightButton.HitTest(touch.position))
				{
					FrontLeftWheel.steerAngle = Mathf.Lerp(FrontLeftWheel.steerAngle, 10f, Time.deltaTime * 10f / rigidbody.drag / 5f);
					FrontRightWheel.steerAngle = FrontLeftWheel.steerAngle;
					RightButton.color = Color.red;
					Color color = RightButton.color;
					RightButton.color = new Color(color.r, color.g, color.b, 0.12f);
				}
				else if (touch.phase == TouchPhase.Ended && !ReferenceEquals(RightButton, null))
				{
					FrontLeftWheel.steerAngle = 0f;
					FrontRightWheel.steerAngle = 0f;
					RightButton.color = Color.grey;
					Color color = RightButton.color;
					RightButton.color = new Color(color.r, color.g, color.b, 0.12f);
				}
				if (touch.phase == TouchPhase.Began && RestartButton.HitTest(touch.position))
				{
					// Reloads the current level to restart.
					Application.LoadLevel(Application.loadedLevel);
				}
				if (touch.phase == TouchPhase.Began && PauseButton.HitTest(touch.position))
				{
					Application.LoadLevel("menu");
				}
			}
			// Only the front wheels are driven. With torque 600, gear ratio 3 and gas held, each
			// gets 600 / 3 * -1 = -200.
			FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * motorInputTouch;
			FrontRightWheel.motorTorque = FrontLeftWheel.motorTorque;
			BackLeftWheel.brakeTorque = breakPower;
			BackRightWheel.brakeTorque = breakPower;
			// Once the finish line sets Brake1, the rear brakes are held at 100 with reduced grip,
			// overriding the button values above every frame.
			if (PlayerPrefs.GetInt("Brake1") == 1)
			{
				BackLeftWheel.brakeTorque = 100f;
				BackRightWheel.brakeTorque = 100f;
				WheelFrictionCurve backLeftFriction = BackLeftWheel.sidewaysFriction;
				backLeftFriction.extremumValue = 5000f;
				BackLeftWheel.sidewaysFriction = backLeftFriction;
				WheelFrictionCurve backRightFriction = BackRightWheel.sidewaysFriction;
				backRightFriction.extremumValue = 5000f;
				BackRightWheel.sidewaysFriction = backRightFriction;
			}
		}
		else
		{
			// Torque is negated so that pressing forward (Vertical = 1) gives the same sign as gas
			// on the touch path.
			FrontLeftWheel.motorTorque = -EngineTorque / GearRatio[CurrentGear] * Input.GetAxis("Vertical");
			FrontRightWheel.motorTorque = FrontLeftWheel.motorTorque;
			FrontLeftWheel.steerAngle = 10f * Input.GetAxis("Horizontal");
			FrontRightWheel.steerAngle = 10f * Input.GetAxis("Horizontal");
			// Space acts as the handbrake. Otherwise brakes are released only while Brake1 is not
			// 1; once it is set, the brake and grip values from the last frame are kept.
			if (Input.GetKey(KeyCode.Space))
			{
				BackLeftWheel.brakeTorque = 600f;
				BackRightWheel.brakeTorque = 600f;
				WheelFrictionCurve backLeftFriction = BackLeftWheel.sidewaysFriction;
				backLeftFriction.extremumValue = 5000f;
				BackLeftWheel.sidewaysFriction = backLeftFriction;
				WheelFrictionCurve backRightFriction = BackRightWheel.sidewaysFriction;
				backRightFriction.extremumValue = 5000f;
				BackRightWheel.sidewaysFriction = backRightFriction;
			}
			else if (PlayerPrefs.GetInt("Brake1") != 1)
			{
				BackLeftWheel.brakeTorque = 0f;
				BackRightWheel.brakeTorque = 0f;
				WheelFrictionCurve backLeftFriction = BackLeftWheel.sidewaysFriction;
				backLeftFriction.extremumValue = 20000f;
				BackLeftWheel.sidewaysFriction = backLeftFriction;
				WheelFrictionCurve backRightFriction = BackRightWheel.sidewaysFriction;
				backRightFriction.extremumValue = 20000f;
				BackRightWheel.sidewaysFriction = backRightFriction;
			}
		}
		// Drag grows with speed, so 56 units/s gives 0.2; the touch steering rate divides by this
		// value.
		rigidbody.drag = rigidbody.velocity.magnitude / 280f;
		// Average front wheel rpm times the current gear ratio, so 500 rpm at ratio 4 gives 2000.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2f * GearRatio[CurrentGear];
		ShiftGears();
		// Pitch is 0.8 at rest and 1.0 at 40 units/s; volume is scaled by the soundVol pref.
		audio.pitch = rigidbody.velocity.magnitude / 200f + 0.8f;
		audio.volume = (rigidbody.velocity.magnitude / 100f + 0.8f) * PlayerPrefs.GetFloat("soundVol");
	}

	/// <summary>
	/// An upshift picks the lowest gear index whose ratio keeps the left front wheel below
	/// MaxEngineRPM. A downshift picks the highest index that keeps it above MinEngineRPM. If no
	/// gear qualifies, the gear stays as it is. For example, with ratios {4, 2, 1} and wheel rpm
	/// 1000 in gear 0, 4000 &gt;= 3000, so gear 0 fails and gear 1 (2000) is chosen.
	/// </summary>
	public virtual void ShiftGears()
	{
		if (EngineRPM >= MaxEngineRPM)
		{
			int appropriateGear = CurrentGear;
			for (int i = 0; i < GearRatio.Length; i++)
			{
				if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
				{
					appropriateGear = i;
					break;
				}
			}
			CurrentGear = appropriateGear;
		}
		// Uses the EngineRPM computed before any upshift above, so with the default limits both
		// branches cannot fire in the same call.
		if (EngineRPM <= MinEngineRPM)
		{
			int appropriateGear = CurrentGear;
			for (int i = GearRatio.Length - 1; i >= 0; i--)
			{
				if (FrontLeftWheel.rpm * GearRatio[i] > MinEngineRPM)
				{
					appropriateGear = i;
					break;
				}
			}
			CurrentGear = appropriateGear;
		}
	}

	/// <summary>
	/// Runs on each physics step inside a grass trigger. It lowers all four wheels' sideways grip
	/// to 10000 and selects the 80% torque, which Update applies while the start pref is 1.
	/// </summary>
	public virtual void OnTriggerStay(Collider other)
	{
		if (other.tag == "grassCollider")
		{
			WheelFrictionCurve frontLeftFriction = FrontLeftWheel.sidewaysFriction;
			frontLeftFriction.extremumValue = 10000f;
			FrontLeftWheel.sidewaysFriction = frontLeftFriction;
			WheelFrictionCurve frontRightFriction = FrontRightWheel.sidewaysFriction;
			frontRightFriction.extremumValue = 10000f;
			FrontRightWheel.sidewaysFriction = frontRightFriction;
			WheelFrictionCurve backLeftFriction = BackLeftWheel.sidewaysFriction;
			backLeftFriction.extremumValue = 10000f;
			BackLeftWheel.sidewaysFriction = backLeftFriction;
			WheelFrictionCurve backRightFriction = BackRightWheel.sidewaysFriction;
			backRightFriction.extremumValue = 10000f;
			BackRightWheel.sidewaysFriction = backRightFriction;
			EngineTorqueNow = EngineTorqueGrass;
		}
	}

	/// <summary>
	/// Leaving grass restores 20000 grip on all wheels and the full torque. The rear values can
	/// still be overwritten by the handbrake and Brake1 logic in Update.
	/// </summary>
	public virtual void OnTriggerExit(Collider hit)
	{
		if (hit.tag == "grassCollider")
		{
			WheelFrictionCurve frontLeftFriction = FrontLeftWheel.sidewaysFriction;
			frontLeftFriction.extremumValue = 20000f;
			FrontLeftWheel.sidewaysFriction = frontLeftFriction;
			WheelFrictionCurve frontRightFriction = FrontRightWheel.sidewaysFriction;
			frontRightFriction.extremumValue = 20000f;
			FrontRightWheel.sidewaysFriction = frontRightFriction;
			WheelFrictionCurve backLeftFriction = BackLeftWheel.sidewaysFriction;
			backLeftFriction.extremumValue = 20000f;
			BackLeftWheel.sidewaysFriction = backLeftFriction;
			WheelFrictionCurve backRightFriction = BackRightWheel.sidewaysFriction;
			backRightFriction.extremumValue = 20000f;
			BackRightWheel.sidewaysFriction = backRightFriction;
			EngineTorqueNow = EngineTorqueNormal;
		}
	}
}
