using System;
using UnityEngine;

/// <summary>
/// Drives the car from keyboard, touch buttons or device tilt; each frame sets wheel torque,
/// steering, brakes and grip, then shifts gears and sets engine sound.
/// </summary>
[Serializable]
public class PlayerCar_Script : MonoBehaviour
{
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

	public int motorInputTouch = 1;

	public float breakPower = 200f;

	public float[] GearRatio;

	public int CurrentGear;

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
		// Torque values are captured once here, so changing EngineTorque later in the Inspector
		// does not change the normal or grass values.
		EngineTorqueNormal = EngineTorque;
		// Grass gives 80 percent of normal torque, e.g. 500 becomes 400.
		EngineTorqueGrass = EngineTorque * 0.8f;
		EngineTorqueNow = EngineTorque;
		// Tilt steering is on only when the stored "accel" preference is exactly 1; a missing key
		// reads as 0.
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
		// Lowering the centre of mass to y = -1.5 keeps the car from rolling over in turns.
		Vector3 centerOfMass = rigidbody.centerOfMass;
		rigidbody.centerOfMass = new Vector3(centerOfMass.x, -1.5f, centerOfMass.z);
	}

	public virtual void Update()
	{
		// Until "start" is 1 the engine gives no torque, so the car cannot move before the race
		// begins.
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
			// In tilt mode the left and right buttons are moved to x = 10, off screen, and the
			// handbrake button takes their place.
			Vector3 position = LeftButton.transform.position;
			LeftButton.transform.position = new Vector3(10f, position.y, position.z);
			Vector3 position2 = RightButton.transform.position;
			RightButton.transform.position = new Vector3(10f, position2.y, position2.z);
			HandButton.transform.position = new Vector3(0.1f, 0.15f, 0f);
			// Tilt angle in degrees divided by 10, e.g. 30 degrees gives 3.
			rotationAngle = Mathf.Rad2Deg * Mathf.Atan2(Input.acceleration.y, Mathf.Abs(Input.acceleration.x)) / 10f;
			// Tilts of 2 or less count as a dead zone and straighten the wheels.
			if (Mathf.Abs(rotationAngle) > 2f)
			{
				// With a factor of 1000 per second the lerp reaches its target in almost one
				// frame.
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
			Touch[] touches = Input.touches;
			foreach (Touch val in touches)
			{
				// Gas counts while a finger begins, moves or rests on the button; any touch ending
				// anywhere releases it.
				if (val.phase == TouchPhase.Stationary && GasButton.HitTest(val.position) || (val.phase == TouchPhase.Moved && GasButton.HitTest(val.position) || val.phase == TouchPhase.Began && GasButton.HitTest(val.position)))
				{
					// A negative value drives forward because torque here is not negated, while
					// keyboard torque is.
					motorInputTouch = -1;
					GasButton.color = Color.red;
					Color color = GasButton.color;
					GasButton.color = new Color(color.r, color.g, color.b, 0.12f);
				}
				else if (val.phase == TouchPhase.Ended && !ReferenceEquals(GasButton, null))
				{
					motorInputTouch = 0;
					GasButton.color = Color.grey;
					Color color2 = GasButton.color;
					GasButton.color = new Color(color2.r, color2.g, color2.b, 0.12f);
				}
				// Brake reacts only to a resting touch, so a quick tap does nothing.
				if (val.phase == TouchPhase.Stationary && BreakButton.HitTest(val.position))
				{
					motorInputTouch = 1;
					BreakButton.color = Color.red;
					Color color3 = BreakButton.color;
					BreakButton.color = new Color(color3.r, color3.g, color3.b, 0.12f);
				}
				else if (val.phase == TouchPhase.Ended && !ReferenceEquals(BreakButton, null))
				{
					motorInputTouch = 0;
					BreakButton.color = Color.grey;
					Color color4 = BreakButton.color;
					BreakButton.color = new Color(color4.r, color4.g, color4.b, 0.12f);
				}
				// Handbrake locks the rear wheels and lowers their side grip from 20000 to 5000 so
				// the rear slides.
				if (val.phase == TouchPhase.Stationary && HandButton.HitTest(val.position))
				{
					breakPower = 600;
					WheelFrictionCurve sidewaysFriction = BackLeftWheel.sidewaysFriction;
					sidewaysFriction.extremumValue = 5000f;
					BackLeftWheel.sidewaysFriction = sidewaysFriction;
					WheelFrictionCurve sidewaysFriction2 = BackRightWheel.sidewaysFriction;
					sidewaysFriction2.extremumValue = 5000f;
					BackRightWheel.sidewaysFriction = sidewaysFriction2;
					HandButton.color = Color.red;
					Color color5 = HandButton.color;
					HandButton.color = new Color(color5.r, color5.g, color5.b, 0.12f);
				}
				else if (val.phase == TouchPhase.Ended && !ReferenceEquals(HandButton, null))
				{
					breakPower = 0;
					HandButton.color = Color.grey;
					Color color6 = HandButton.color;
					HandButton.color = new Color(color6.r, color6.g, color6.b, 0.12f);
					WheelFrictionCurve sidewaysFriction3 = BackLeftWheel.sidewaysFriction;
					sidewaysFriction3.extremumValue = 20000f;
					BackLeftWheel.sidewaysFriction = sidewaysFriction3;
					WheelFrictionCurve sidewaysFriction4 = BackRightWheel.sidewaysFriction;
					sidewaysFriction4.extremumValue = 20000f;
					BackRightWheel.sidewaysFriction = sidewaysFriction4;
				}
				if (val.phase == TouchPhase.Stationary && LeftButton.HitTest(val.position))
				{
					LeftButton.color = Color.red;
					Color color7 = LeftButton.color;
					LeftButton.color = new Color(color7.r, color7.g, color7.b, 0.12f);
					// Steering speed is divided by drag, which is velocity / 280, so steering is
					// faster when slow; at zero speed drag is 0 and the factor grows without
					// bound.
					FrontLeftWheel.steerAngle = Mathf.Lerp(FrontLeftWheel.steerAngle, -10f, Time.deltaTime * 10f / rigidbody.drag / 5f);
					FrontRightWheel.steerAngle = FrontLeftWheel.steerAngle;
				}
				else if (val.phase == TouchPhase.Ended && !ReferenceEquals(LeftButton, null))
				{
					FrontLeftWheel.steerAngle = 0f;
					FrontRightWheel.steerAngle = 0f;
					LeftButton.color = Color.grey;
					Color color8 = LeftButton.color;
					LeftButton.color = new Color(color8.r, color8.g, color8.b, 0.12f);
				}
				if (val.phase == TouchPhase.Stationary && RightButton.HitTest(val.position))
				{
					FrontLeftWheel.steerAngle = Mathf.Lerp(FrontLeftWheel.steerAngle, 10f, Time.deltaTime * 10f / rigidbody.drag / 5f);
					FrontRightWheel.steerAngle = FrontLeftWheel.steerAngle;
					RightButton.color = Color.red;
					Color color9 = RightButton.color;
					RightButton.color = new Color(color9.r, color9.g, color9.b, 0.12f);
				}
				else if (val.phase == TouchPhase.Ended && !ReferenceEquals(RightButton, null))
				{
					FrontLeftWheel.steerAngle = 0f;
					FrontRightWheel.steerAngle = 0f;
					RightButton.color = Color.grey;
					Color color10 = RightButton.color;
					RightButton.color = new Color(color10.r, color10.g, color10.b, 0.12f);
				}
				if (val.phase == TouchPhase.Began && RestartButton.HitTest(val.position))
				{
					// Restart reloads the current scene, which resets all scene state.
					Application.LoadLevel(Application.loadedLevel);
				}
				if (val.phase == TouchPhase.Began && PauseButton.HitTest(val.position))
				{
					Application.LoadLevel("menu");
				}
			}
			// GearRatio must not be empty and CurrentGear must be a valid index, or this throws.
			FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * motorInputTouch;
			FrontRightWheel.motorTorque = FrontLeftWheel.motorTorque;
			BackLeftWheel.brakeTorque = breakPower;
			BackRightWheel.brakeTorque = breakPower;
			// After the finish sets "Brake1", the rear wheels stay braked and loose, whatever the
			// buttons do.
			if (PlayerPrefs.GetInt("Brake1") == 1)
			{
				BackLeftWheel.brakeTorque = 100f;
				BackRightWheel.brakeTorque = 100f;
				WheelFrictionCurve sidewaysFriction7 = BackLeftWheel.sidewaysFriction;
				sidewaysFriction7.extremumValue = 5000f;
				BackLeftWheel.sidewaysFriction = sidewaysFriction7;
				WheelFrictionCurve sidewaysFriction8 = BackRightWheel.sidewaysFriction;
				sidewaysFriction8.extremumValue = 5000f;
				BackRightWheel.sidewaysFriction = sidewaysFriction8;
			}
		}
		else
		{
			// Vertical axis is negated so that pressing forward drives the car forward.
			FrontLeftWheel.motorTorque = -EngineTorque / GearRatio[CurrentGear] * Input.GetAxis("Vertical");
			FrontRightWheel.motorTorque = FrontLeftWheel.motorTorque;
			FrontLeftWheel.steerAngle = 10f * Input.GetAxis("Horizontal");
			FrontRightWheel.steerAngle = 10f * Input.GetAxis("Horizontal");
			// Space is the keyboard handbrake with the same torque and grip as the touch button.
			if (Input.GetKey(KeyCode.Space))
			{
				BackLeftWheel.brakeTorque = 600f;
				BackRightWheel.brakeTorque = 600f;
				WheelFrictionCurve sidewaysFriction9 = BackLeftWheel.sidewaysFriction;
				sidewaysFriction9.extremumValue = 5000f;
				BackLeftWheel.sidewaysFriction = sidewaysFriction9;
				WheelFrictionCurve sidewaysFriction10 = BackRightWheel.sidewaysFriction;
				sidewaysFriction10.extremumValue = 5000f;
				BackRightWheel.sidewaysFriction = sidewaysFriction10;
			}
			else if (PlayerPrefs.GetInt("Brake1") != 1)
			{
				BackLeftWheel.brakeTorque = 0f;
				BackRightWheel.brakeTorque = 0f;
				WheelFrictionCurve sidewaysFriction11 = BackLeftWheel.sidewaysFriction;
				sidewaysFriction11.extremumValue = 20000f;
				BackLeftWheel.sidewaysFriction = sidewaysFriction11;
				WheelFrictionCurve sidewaysFriction12 = BackRightWheel.sidewaysFriction;
				sidewaysFriction12.extremumValue = 20000f;
				BackRightWheel.sidewaysFriction = sidewaysFriction12;
			}
		}
		rigidbody.drag = rigidbody.velocity.magnitude / 280f;
		// Engine RPM is the mean front wheel rpm times the current ratio.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2f * GearRatio[CurrentGear];
		ShiftGears();
		audio.pitch = rigidbody.velocity.magnitude / 200f + 0.8f;
		audio.volume = (rigidbody.velocity.magnitude / 100f + 0.8f) * PlayerPrefs.GetFloat("soundVol");
	}

	/// <summary>
	/// Above MaxEngineRPM picks the first gear whose ratio keeps RPM under the limit; below
	/// MinEngineRPM picks the last gear that keeps it over the minimum. If none fits, the gear
	/// stays unchanged.
	/// </summary>
	public virtual void ShiftGears()
	{
		// Both checks use the RPM from before this call, so only one shift normally happens per
		// frame.
		if (EngineRPM >= MaxEngineRPM)
		{
			int i = CurrentGear;
			for (int i2 = 0; i2 < GearRatio.Length; i2++)
			{
				if (FrontLeftWheel.rpm * GearRatio[i2] < MaxEngineRPM)
				{
					i = i2;
					break;
				}
			}
			CurrentGear = i;
		}
		if (EngineRPM <= MinEngineRPM)
		{
			int i = CurrentGear;
			for (int i2 = GearRatio.Length - 1; i2 >= 0; i2--)
			{
				if (FrontLeftWheel.rpm * GearRatio[i2] > MinEngineRPM)
				{
					i = i2;
					break;
				}
			}
			CurrentGear = i;
		}
	}

	/// <summary>
	/// Grass halves side grip from 20000 to 10000 on all wheels and switches to the reduced torque;
	/// exiting restores both.
	/// </summary>
	public virtual void OnTriggerStay(Collider other)
	{
		if (other.tag == "grassCollider")
		{
			WheelFrictionCurve sidewaysFriction = FrontLeftWheel.sidewaysFriction;
			sidewaysFriction.extremumValue = 10000f;
			FrontLeftWheel.sidewaysFriction = sidewaysFriction;
			WheelFrictionCurve sidewaysFriction2 = FrontRightWheel.sidewaysFriction;
			sidewaysFriction2.extremumValue = 10000f;
			FrontRightWheel.sidewaysFriction = sidewaysFriction2;
			WheelFrictionCurve sidewaysFriction3 = BackLeftWheel.sidewaysFriction;
			sidewaysFriction3.extremumValue = 10000f;
			BackLeftWheel.sidewaysFriction = sidewaysFriction3;
			WheelFrictionCurve sidewaysFriction4 = BackRightWheel.sidewaysFriction;
			sidewaysFriction4.extremumValue = 10000f;
			BackRightWheel.sidewaysFriction = sidewaysFriction4;
			EngineTorqueNow = EngineTorqueGrass;
		}
	}

	public virtual void OnTriggerExit(Collider hit)
	{
		if (hit.tag == "grassCollider")
		{
			WheelFrictionCurve sidewaysFriction = FrontLeftWheel.sidewaysFriction;
			sidewaysFriction.extremumValue = 20000f;
			FrontLeftWheel.sidewaysFriction = sidewaysFriction;
			WheelFrictionCurve sidewaysFriction2 = FrontRightWheel.sidewaysFriction;
			sidewaysFriction2.extremumValue = 20000f;
			FrontRightWheel.sidewaysFriction = sidewaysFriction2;
			WheelFrictionCurve sidewaysFriction3 = BackLeftWheel.sidewaysFriction;
			sidewaysFriction3.extremumValue = 20000f;
			BackLeftWheel.sidewaysFriction = sidewaysFriction3;
			WheelFrictionCurve sidewaysFriction4 = BackRightWheel.sidewaysFriction;
			sidewaysFriction4.extremumValue = 20000f;
			BackRightWheel.sidewaysFriction = sidewaysFriction4;
			EngineTorqueNow = EngineTorqueNormal;
		}
	}
}
