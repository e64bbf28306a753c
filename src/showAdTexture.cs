using UnityEngine;

public class showAdTexture : MonoBehaviour {
	
// Define your texture ad here
public Texture aTexture;

// Display the texture at the top of the screen
void OnGUI() {
	if (!aTexture) { return; }
	// A fixed 318 by 48 pixel box centred at the top, not scaled with resolution.
	GUI.DrawTexture(new Rect(Screen.width / 2 - 159, 0, 318, 48), aTexture, ScaleMode.ScaleToFit, true, 10.0F);
	}
}
