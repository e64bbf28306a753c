/*
 * Draws a speedometer dial with a needle for whichever car object is active. The needle turns with
 * the speed of that car's rigidbody. Start picks the target car and sizes the dial from the screen
 * width; OnGUI reads the speed and draws the dial every GUI pass.
 */
using UnityEngine;

public class Speedo : MonoBehaviour
{
    public Texture2D dialTex;
   public Texture2D needleTex;

   Vector2 dialPos;
   
    public float topSpeed;
    public float stopAngle;
    public float topSpeedAngle;
    public float speed;
	private GameObject Target;
	public GameObject Player;	
	public GameObject PlayerKia;
	public GameObject Stig;
	
	
	
	public float dialTexHeight;
	public float dialTexWidth;
	public float needleTexWidth;
	public float needleTexHeight;
	
	
	void Start()
	{
		// Player is checked first, then PlayerKia; Stig is used if neither is active, without
		// checking Stig itself.
		if(	Player.active) Target=Player;
		else if (PlayerKia.active) Target=PlayerKia;
		else Target=Stig;
				
		dialPos = new Vector2(Screen.width/100,Screen.height/2);
		
		dialTexHeight=Screen.width/6;
		dialTexWidth=Screen.width/6;
		needleTexWidth=Screen.width/12;
		needleTexHeight=Screen.width/32;
	}

    void OnGUI()
    {							
		if(Target==Stig) speed = Target.rigidbody.velocity.magnitude*2.65f;
		else speed = Target.rigidbody.velocity.magnitude*2.73f;
		
		GUI.DrawTexture(new Rect(dialPos.x, dialPos.y, dialTexWidth, dialTexHeight),dialTex);
       
        Vector2 netiPos = new Vector2(dialPos.x + dialTexWidth / 2, dialPos.y + dialTexHeight / 2);
        
        float normalizedSpeed = speed / topSpeed;
        // Example: stopAngle 0, topSpeedAngle 270, topSpeed 200 and speed 100 give 0.5 and a 135
        // degree needle; Lerp clamps, so faster speeds stay at topSpeedAngle.
        float needleRotation = Mathf.Lerp(stopAngle, topSpeedAngle, normalizedSpeed);

        // This rotates the GUI matrix, so only the needle drawn after it turns about the dial
        // centre.
        GUIUtility.RotateAroundPivot(needleRotation, netiPos);
		GUI.DrawTexture(new Rect(netiPos.x , netiPos.y-needleTexHeight/2, needleTexWidth, needleTexHeight), needleTex);
    }
}
