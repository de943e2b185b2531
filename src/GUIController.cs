using UnityEngine;

/// <summary>
/// Draws a fixed-size aiming reticle centred on the screen.
/// </summary>
public class GUIController : MonoBehaviour {

	public Texture2D reticle;
	public float reticleWidth;
	public float reticleHeight;
	
	void Start () {
		
	}

	/// <summary>
	/// OnGUI can run several times per frame, so this should only draw.
	/// </summary>
	void OnGUI() 
    {
	// show the reticle in the middle of the screen, on top of everything
		GUI.DrawTexture (new Rect((Screen.width/2)-(reticleWidth/2), (Screen.height/2)-(reticleHeight/2), reticleWidth, reticleHeight), reticle);
	
}


}
