// Stands in for Unity's physics, sound, rendering and asset components as plain data holders; it is not the engine.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public Vector3 centerOfMass;
	}

	public class Collider : Component
	{
	}

	public struct WheelFrictionCurve
	{
		public float extremumValue;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm;
		public WheelFrictionCurve sidewaysFriction;
	}

	public class Material : Object
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public float pitch = 1;
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class GUIElement : Component
	{
		// The host's part: the element's pixel rect, placed from transform.position in screen fractions.
		public Rect pixelInset;

		public bool HitTest (Vector2 screenPosition)
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
		}
	}

	public class GUITexture : GUIElement
	{
		public Color color;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUIStyle
	{
		public float fixedHeight;
		public float fixedWidth;
	}

	public class GUISkin : Object
	{
		public GUIStyle horizontalSlider = new GUIStyle();
		public GUIStyle horizontalSliderThumb = new GUIStyle();
	}
}
