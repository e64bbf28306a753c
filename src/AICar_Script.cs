/*
 * Drives a wheel-collider car around a looped chain of waypoint transforms, and also handles touch
 * buttons, engine sound and two scripted brake states. Start lowers the centre of mass and gathers
 * the waypoints from the container's children. When the "start" preference is 1, each Update first
 * steers toward the current waypoint, which sets inputSteer and inputTorque. It then derives
 * engine RPM from the front wheels and lets ShiftGears pick a gear from it. Only after that does
 * it turn the inputs into front-wheel motor torque and steer angle, so the torque uses the gear
 * chosen in the same frame.
 */
using UnityEngine;

[System.Serializable]
public class AICar_Script : MonoBehaviour
{
	
	// Wheel collider objects
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	
	// Ratios for gears
	public float[] GearRatio;
	public int CurrentGear = 0;
	
	// Our torque
	public float EngineTorque = 600.0f;
	
	// Max RPM engine
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	/// <summary>
	/// Front-wheel RPM times the current ratio; it is recomputed each Update and read only by
	/// ShiftGears.
	/// </summary>
	private float EngineRPM = 0.0f;
	
	//connect the outcomment to container containing waypoints
	public GameObject waypointContainer;
	
	/// <summary>
	/// Replaced by GetWaypoints in Start, so inspector values do not survive.
	/// </summary>
	public Transform[] waypoints;
	private int currentWaypoint = 0;
	
// Current inputs
	private float inputSteer;
	private float inputTorque;
	
	public GameObject AudioSlip;
	
	public GUITexture RestartButton;
	public GUITexture PauseButton;
	public GameObject suzukiLiana;
	public GameObject kiaCeed;
	
	public virtual   void  Start (){
		// Lowering the centre of mass to local y = -1.5 makes the body less prone to rolling over
		// in turns.
		Vector3 center  = GetComponent<Rigidbody>().centerOfMass;
		center.y = -1.5f;
		GetComponent<Rigidbody>().centerOfMass = center;
		GetWaypoints();
	}
	
	public virtual   void  Update (){
		if (RestartButton != null && PauseButton != null) {
			foreach (Touch touch in Input.touches) {
		        // Both buttons react only to a touch's Began phase, so a held finger triggers once
		        // rather than every frame.
		        if (touch.phase == TouchPhase.Began && RestartButton.HitTest(touch.position)) {  
		          Application.LoadLevel(Application.loadedLevel);
		        } 
		        if (touch.phase == TouchPhase.Began && PauseButton.HitTest(touch.position)) {
		          Application.LoadLevel("menu");
		        }
		    } 
		}
		
		// Once this runs, EngineTorque stays 0, so every later motor torque computed below is 0 as
		// well; the brake torque and the stiffer rear sideways friction then hold the car.
		if (this.gameObject.name.Equals("PStigCar") && PlayerPrefs.GetInt("Brake2")==1){
			BackLeftWheel.brakeTorque = 600;
			BackRightWheel.brakeTorque = 600;
			WheelFrictionCurve backLeftFriction  = BackLeftWheel.sidewaysFriction;
			backLeftFriction.extremumValue = 3000;
			BackLeftWheel.sidewaysFriction = backLeftFriction;
			WheelFrictionCurve backRightFriction  = BackRightWheel.sidewaysFriction;
			backRightFriction.extremumValue = 3000;
			BackRightWheel.sidewaysFriction = backRightFriction;
			EngineTorque = 0;
			FrontLeftWheel.steerAngle = 10;
			FrontRightWheel.steerAngle = 10;
		}
		
		if (this.gameObject.name.Equals("PJeremyCar") && PlayerPrefs.GetInt("Brake3")==1){
			BackLeftWheel.brakeTorque = 600;
			BackRightWheel.brakeTorque = 600;
			WheelFrictionCurve backLeftFriction  = BackLeftWheel.sidewaysFriction;
			backLeftFriction.extremumValue = 2000;
			BackLeftWheel.sidewaysFriction = backLeftFriction;
			WheelFrictionCurve backRightFriction  = BackRightWheel.sidewaysFriction;
			backRightFriction.extremumValue = 2000;
			BackRightWheel.sidewaysFriction = backRightFriction;
			EngineTorque = 0;
			FrontLeftWheel.steerAngle = -10;
			FrontRightWheel.steerAngle = -10;
		}
		
		// Drag grows linearly with speed: at 30 units/s it is 0.1.
		GetComponent<Rigidbody>().drag = GetComponent<Rigidbody>().velocity.magnitude/300;
		
		if (PlayerPrefs.GetInt("start") == 1){
			NavigateTowardsWaypoint();
		}
		
		// Calculate RPM based on Wheel Speed
		EngineRPM = (((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2) * GearRatio[CurrentGear]);
		
		// Calc shifting gears
		ShiftGears();
		
		// Engine sound plays only while both suzukiLiana and kiaCeed are inactive and is muted if
		// either is active; at speed 20 the pitch is 0.6 and the volume is 1.0 times the stored
		// soundVol.
		if (!suzukiLiana.active && !kiaCeed.active){
			audio.pitch = GetComponent<Rigidbody>().velocity.magnitude/200+0.5f;
			audio.volume = (GetComponent<Rigidbody>().velocity.magnitude/100 + 0.8f) * PlayerPrefs.GetFloat("soundVol");
		}else{
			audio.pitch = 0;
			audio.volume = 0;
		}	
		
		// Apply the inputTorque (gas) and steer
		FrontLeftWheel.motorTorque = (((-EngineTorque / GearRatio[CurrentGear]) * inputTorque));
		FrontRightWheel.motorTorque = (((-EngineTorque / GearRatio[CurrentGear]) * inputTorque));
		// The steer angle is 10 degrees per unit of inputSteer, so it reaches up to 20 degrees at
		// the doubled waypoints.
		FrontLeftWheel.steerAngle = (10 * inputSteer);
		FrontRightWheel.steerAngle = (10 * inputSteer);
	}
	
	public virtual   void  ShiftGears (){
		// this funciton shifts the gears of the vehcile, it loops through all the gears, checking which will make
		// the engine RPM fall within the desired range. The gear is then set to this "appropriate" value.
		int AppropriateGear;
		// Scans upward from gear 0 and takes the first gear whose front-left RPM times its ratio
		// falls below the maximum. With ratios 4, 3, 2 and 900 rpm, 3600 fails and 2700 passes,
		// giving gear 1; if no gear qualifies, the gear stays.
		if (EngineRPM >= MaxEngineRPM) {
			AppropriateGear = CurrentGear;
			
			for (int i = 0; i < GearRatio.Length; i++){
				if ((((FrontLeftWheel.rpm) * GearRatio[i])) < MaxEngineRPM) {
					AppropriateGear = i;
					break;
				}
			}
			CurrentGear = AppropriateGear;
		}
		
		// Scans downward from the last gear for the first product above MinEngineRPM; like the
		// upshift, it reads only the front-left wheel, not the average used for EngineRPM.
		if (EngineRPM <= MinEngineRPM) {
			AppropriateGear = CurrentGear;
			
			for (int j = GearRatio.Length-1; j >= 0; j--){
				if ((((FrontLeftWheel.rpm) * GearRatio[j])) > MinEngineRPM) {
					AppropriateGear = j;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
	}
	
	public virtual   void  GetWaypoints (){
		// The container's own transform is left out; its children keep their order.
		Transform[] tempArray  = waypointContainer.GetComponentsInChildren<Transform>();
		// The container needs at least one active child, since NavigateTowardsWaypoint indexes
		// this array from 0; nested descendants are included as well.
		waypoints = new Transform[tempArray.Length-1];
		int n = 0;
		foreach (Transform tempTransform in tempArray ) {
			if (tempTransform != waypointContainer.transform) {
				waypoints[n++] = tempTransform;
			}
		}
	}
	
	public virtual   void  NavigateTowardsWaypoint (){
		// Calculate the local waypoint position
		Vector3 localWaypoint  = transform.InverseTransformPoint(new Vector3(waypoints[currentWaypoint].position.x, transform.position.y, waypoints[currentWaypoint].position.z));
		// These named waypoints get doubled steering: for a waypoint 30 to the right and 40 ahead,
		// steer is 0.6 normally and 1.2 here.
		if (waypoints[currentWaypoint].name.Equals("Cube6") || waypoints[currentWaypoint].name.Equals("Cube7") || waypoints[currentWaypoint].name.Equals("Cube8") || waypoints[currentWaypoint].name.Equals("Cube9") || waypoints[currentWaypoint].name.Equals("Cube12") || waypoints[currentWaypoint].name.Equals("Cube15") || waypoints[currentWaypoint].name.Equals("Cube16") || waypoints[currentWaypoint].name.Equals("Cube17") || waypoints[currentWaypoint].name.Equals("Cube18") || waypoints[currentWaypoint].name.Equals("Cube19") || waypoints[currentWaypoint].name.Equals("Cube20") || waypoints[currentWaypoint].name.Equals("Cube21") || waypoints[currentWaypoint].name.Equals("Cube22") || waypoints[currentWaypoint].name.Equals("Cube23") || waypoints[currentWaypoint].name.Equals("Cube26") || waypoints[currentWaypoint].name.Equals("Cube27") || waypoints[currentWaypoint].name.Equals("Cube28") || waypoints[currentWaypoint].name.Equals("Cube29") || waypoints[currentWaypoint].name.Equals("Cube30") || waypoints[currentWaypoint].name.Equals("Cube31") || waypoints[currentWaypoint].name.Equals("Cube32") || waypoints[currentWaypoint].name.Equals("Cube33") || waypoints[currentWaypoint].name.Equals("Cube34") || waypoints[currentWaypoint].name.Equals("Cube35") || waypoints[currentWaypoint].name.Equals("Cube36") || waypoints[currentWaypoint].name.Equals("Cube44") || waypoints[currentWaypoint].name.Equals("Cube45") || waypoints[currentWaypoint].name.Equals("Cube46") || waypoints[currentWaypoint].name.Equals("Cube48") || waypoints[currentWaypoint].name.Equals("Cube49") || waypoints[currentWaypoint].name.Equals("Cube50") ){
			inputSteer = (localWaypoint.x / localWaypoint.magnitude)*2;
		}else{
			inputSteer = (localWaypoint.x / localWaypoint.magnitude);
		}	
		// Torque is the forward share minus the steering amount. With forward 0.8 and steer 0.6 it
		// is 0.2, but with the doubled steer of 1.2 it is -0.4, which flips the sign of the motor
		// torque.
		if (Mathf.Abs(inputSteer) < 5.5f){
			inputTorque = (localWaypoint.z / localWaypoint.magnitude) - Mathf.Abs(inputSteer);
		}else{
			inputTorque = 0;
		}
		// Check to see if were close enough to the waypoint to go to the next one ("20" can be any float value you want)
		if (localWaypoint.magnitude < 20) {
			currentWaypoint++;
			if (currentWaypoint >= waypoints.Length)
				currentWaypoint = 0;
		}
	}
	
	public virtual void Main (){}
}
