/*
 * Scores a launched projectile against one character's hit areas, then removes the projectile.
 * Start finds the shared score keeper, the score and multiplier texts, the image target, the
 * character's MaterialSwitcher and the camera's controller by tag. Each frame, Update tracks
 * positions, starts DestroyProjectile once a launched shot is more than 2 units below or beyond
 * the image target, and picks a multiplier from the camera's distance. OnCollisionEnter awards
 * 1000, 500 or 250 points times that multiplier, but only while the switcher shows no earlier hit,
 * and spawns floating text and hit effects. DestroyProjectile waits one second and destroys the
 * object, which makes OnDestroy leave a smoke puff and play a sound.
 */
using UnityEngine;
using System.Collections;

public class CollisionManager : MonoBehaviour {

	
	/// <summary>
	/// Holds the running score and the ammo counts; OnCollisionEnter reads the score and writes the
	/// new total back here, so scoring builds up across projectiles.
	/// </summary>
	ScoreManager scoreManager;
	/// <summary>
	/// Hit flags of the target character; every scoring branch needs all four to be false, and each
	/// branch sets one, so a character scores only once until something clears the flags.
	/// </summary>
	MaterialSwitcher switcher;
	MasterGameController masterGameController;
	
	/// <summary>
	/// Cached each frame by Update and compared against the image target's cached positions to
	/// decide when a shot is out of play.
	/// </summary>
	float projectileCurrYPos;
	float projectileCurrZPos;
	float imageTargetCurrYPos;
	float imageTargetCurrZPos;
	/// <summary>
	/// Current multiplier chosen from the camera distance; it also gates the multiplier text, which
	/// is rewritten only when this value changes.
	/// </summary>
	int pointMultiplier = 1;
	
	public Camera arCamera;
	public Transform text3DBullseye;
	public Transform text3DMedHit;
	public Transform text3DLowHit;
	public Transform imageTarget;
	public Transform hitEffectPrefab;
	public Transform smokePuffPrefab;
	public Transform levelRoot;	
	
	
	public int score;
	public GUIText scoreText;
	
	public GUIText multiplierText;
	public float cameraZPos;
	
	/// <summary>
	/// Floating score text rises 1.25 units over its one-second tween while it grows and fades.
	/// </summary>
	Vector3 textFloat = Vector3.up * 1.25f;
	
	Color transparent = Color.clear;
	
	//Sound Effects	
	public AudioClip poof;
	public AudioClip bullseyeSound;
	public AudioClip impactSound;

	/// <summary>
	/// Floating text spawns a quarter unit back along z from the contact point, in front of the hit
	/// effect that sits on the point itself.
	/// </summary>
	Vector3 effectOffset = new Vector3 (0f, 0f, -0.25f);
	
	// Use this for initialization
	void Start ()
	{
		// Each lookup chains GetComponent onto a tag search, so every tag used here must exist in
		// the scene or Start throws before the later references are set.
		levelRoot = GameObject.FindGameObjectWithTag ("Level").GetComponent<Transform> ();
		arCamera = GameObject.FindGameObjectWithTag ("ARCamera").GetComponent<Camera> ();
		scoreManager = GameObject.FindGameObjectWithTag ("ScoreKeeper").GetComponent<ScoreManager> ();
		scoreText = GameObject.FindGameObjectWithTag ("Score").GetComponent<GUIText> ();
		scoreText.text = "Score: " + scoreManager.score;
		imageTarget = GameObject.FindGameObjectWithTag ("ImageTarget").GetComponent<Transform> ();
		switcher = GameObject.FindGameObjectWithTag ("Character").GetComponent<MaterialSwitcher> ();
		multiplierText = GameObject.FindGameObjectWithTag ("Multiplier").GetComponent<GUIText> ();
		masterGameController = arCamera.GetComponent<MasterGameController> ();
		// A new projectile resets this controller flag to false.
		masterGameController.playedSlingshotStretch = false;
		
		// If the multiplier label already shows something, it is reset to 1x for the new
		// projectile.
		if (multiplierText.text != "") {
			pointMultiplier = 1;
			multiplierText.text = pointMultiplier + "x";
		}
		
		//Initialize values of projectile and image target positions
		projectileCurrYPos = gameObject.transform.position.y;
		projectileCurrZPos = gameObject.transform.position.z;
		imageTargetCurrYPos = imageTarget.position.y;
		imageTargetCurrZPos = imageTarget.position.z;
		// The absolute camera z is used as its distance from the origin, so a camera at z = -12
		// reads as 12.
		cameraZPos = Mathf.Abs (arCamera.transform.position.z);
	}
	
	void Update ()
	{
		//Update values of projectile and image target positions
		projectileCurrYPos = gameObject.transform.position.y;
		projectileCurrZPos = gameObject.transform.position.z;
		imageTargetCurrYPos = imageTarget.position.y;
		imageTargetCurrZPos = imageTarget.position.z;
		cameraZPos = Mathf.Abs (arCamera.transform.position.z);
		
		//Destroy projectile once it falls below or passes the image target
		if (gameObject.transform.parent.name.ToString () != "ARCamera") {
			if (projectileCurrYPos < (imageTargetCurrYPos - 2f) || projectileCurrZPos > (imageTargetCurrZPos + 2f)) {
				// The check applies only once ammo is below its maximum. Example: image target at
				// y = 0, z = 5; a shot at y = -2.5 or z = 7.5 is out of play.
				if (scoreManager.ammo != scoreManager.maxAmmo) {
					StartCoroutine ("DestroyProjectile");
				}
			}
		}
		
		//Updates the score multiplier text based on camera Z-Axis Position
		if (cameraZPos <= 10) {
			if (pointMultiplier != 1) {
				pointMultiplier = 1;
				multiplierText.text = pointMultiplier + "x";
			}
		} else if (cameraZPos > 10 && cameraZPos < 13) {
			if (pointMultiplier != 3) {
				pointMultiplier = 3;
				multiplierText.text = pointMultiplier + "x";
			}
		} else if (cameraZPos > 13 && cameraZPos < 17) {
			if (pointMultiplier != 5) {
				pointMultiplier = 5;
				multiplierText.text = pointMultiplier + "x";
			}
		} else {
			if (pointMultiplier != 1) {
				pointMultiplier = 1;
				multiplierText.text = pointMultiplier + "x";
			}
		}
	}
	
	/// <summary>
	/// Runs when DestroyProjectile destroys the projectile. The puff is spawned at the projectile's
	/// last position and parented to the level root, so it stays after the projectile is gone.
	/// </summary>
	void OnDestroy ()
	{
		Debug.Log ("ONDESTROY of COLLISIONMANAGER");
		Transform smokePuff = Instantiate (smokePuffPrefab, gameObject.transform.position, Quaternion.identity) as Transform;
		smokePuff.parent = levelRoot;
		Debug.Log ("Smoke Puff PARENT is: " + levelRoot.name);	
		
		//Sound Effect
		if (StandardGUI.instance != null) {
			audio.volume = StandardGUI.instance.soundLevel;
		}
		if (audio.enabled == true) {
			audio.PlayOneShot (poof);
		}
	}
	
	void OnCollisionEnter (Collision c)
	{
		// Starts from the stored total rather than this component's own field, so points earned by
		// earlier projectiles are kept.
		score = scoreManager.score;
		scoreText.text = "Score: " + scoreManager.score;
		
		// Bullseye branch: 1000 base points plus an extra sound. Example: at 5x, 1000 × 5 = 5000
		// points are added.
		if (c.collider.name == "Bullseye" 
			&& switcher.miss == false 
			&& switcher.lowHit == false 
			&& switcher.medHit == false 
			&& switcher.bullseye == false) {
			
			Debug.Log ("Bullseye!");
			//Adjust Sound Volume
			audio.volume = StandardGUI.instance.soundLevel;
			audio.PlayOneShot (impactSound);
			audio.PlayOneShot (bullseyeSound);
			
			// Further collisions are switched off and this pair is ignored, so one impact is not
			// counted again by later contacts.
			rigidbody.detectCollisions = false;
			Physics.IgnoreCollision (collider, c.collider);
			
			//Turn Switcher to miss = false
			switcher.lowHit = false;
			switcher.medHit = false;
			switcher.bullseye = true;
			switcher.miss = false;
			
			score = score + (1000 * pointMultiplier);			
			print ("Points multiplied by: " + pointMultiplier);
			
			// One floating text and one hit effect are spawned per contact point. The text is
			// parented to the image target so it moves with it, and the hit effect is parented to
			// the level root.
			foreach (ContactPoint contact in c.contacts) {
				Transform floatingText = Instantiate (text3DBullseye, contact.point + effectOffset, Quaternion.identity) as Transform;
				floatingText.parent = imageTarget;

				//Tweening
				iTween.MoveBy (floatingText.gameObject, textFloat, 1f);
				iTween.ScaleTo (floatingText.gameObject, floatingText.localScale * 1.5f, 1f);
				iTween.ColorTo (floatingText.gameObject, transparent, 1f);
				
				Transform hitEffect = Instantiate (hitEffectPrefab, contact.point, Quaternion.identity) as Transform;
				hitEffect.parent = levelRoot;				
			}	

			// The new total is written back before the label refresh, so the shared score and the
			// text agree.
			scoreManager.score = score;
			scoreText.text = "Score: " + scoreManager.score;
			
			// The projectile is removed after the one-second wait in DestroyProjectile.
			StartCoroutine ("DestroyProjectile");
		} else if (c.collider.name == "MediumScoreArea"
		           && switcher.miss == false 
		           && switcher.lowHit == false 
		           && switcher.medHit == false 
		           && switcher.bullseye == false) {
			Debug.Log ("Medium Hit!");
			//Adjust Sound Volume
			audio.volume = StandardGUI.instance.soundLevel;
			audio.PlayOneShot (impactSound);
			
			rigidbody.detectCollisions = false;
			Physics.IgnoreCollision (collider, c.collider);	
			
			//Turn Switcher to miss = false
			switcher.lowHit = false;
			switcher.medHit = true;
			switcher.bullseye = false;
			switcher.miss = false;

			// Medium area: 500 base points. Example: at 3x, 500 × 3 = 1500 points are added.
			score = score + (500 * pointMultiplier);
			
			print ("Points multiplied by: " + pointMultiplier);
			
			foreach (ContactPoint contact in c.contacts) {
				Transform floatingText = Instantiate (text3DMedHit, contact.point + effectOffset, Quaternion.identity) as Transform;
				floatingText.parent = imageTarget;

				//Tweening
				iTween.MoveBy (floatingText.gameObject, textFloat, 1f);
				iTween.ScaleTo (floatingText.gameObject, floatingText.localScale * 1.5f, 1f);
				iTween.ColorTo (floatingText.gameObject, transparent, 1f);
				
				Transform hitEffect = Instantiate (hitEffectPrefab, contact.point, Quaternion.identity) as Transform;
				hitEffect.parent = levelRoot;				
			}	

			//Overwriting the score
			scoreManager.score = score;
			scoreText.text = "Score: " + scoreManager.score;
			
			StartCoroutine ("DestroyProjectile");
		} else if (c.collider.name == "LowScoreArea" 
		           && switcher.miss == false 
		           && switcher.lowHit == false 
		           && switcher.medHit == false 
		           && switcher.bullseye == false) {
			Debug.Log ("Low Hit!");
			//Adjust Sound Volume
			audio.volume = StandardGUI.instance.soundLevel;
			audio.PlayOneShot (impactSound);
			
			rigidbody.detectCollisions = false;
			Physics.IgnoreCollision (collider, c.collider);	
			
			//Turn Switcher to miss = false
			switcher.lowHit = true;
			switcher.medHit = false;
			switcher.bullseye = false;
			switcher.miss = false;
			
			// Low area: 250 base points. Example: at 1x, 250 points are added.
			score = score + (250 * pointMultiplier);				
			print ("Points multiplied by: " + pointMultiplier);
			
			foreach (ContactPoint contact in c.contacts) {
				Transform floatingText = Instantiate (text3DLowHit, contact.point + effectOffset, Quaternion.identity) as Transform;
				floatingText.parent = imageTarget;

				//Tweening
				iTween.MoveBy (floatingText.gameObject, textFloat, 1f);
				iTween.ScaleTo (floatingText.gameObject, floatingText.localScale * 1.5f, 1f);
				iTween.ColorTo (floatingText.gameObject, transparent, 1f);
				
				Transform hitEffect = Instantiate (hitEffectPrefab, contact.point, Quaternion.identity) as Transform;
				hitEffect.parent = levelRoot;				
			}		
			
			//Overwriting the score
			scoreManager.score = score;
			scoreText.text = "Score: " + scoreManager.score;
			
			StartCoroutine ("DestroyProjectile");
		} else {
			// A non-scoring surface, or any surface after the character was already flagged, gives
			// no points. Collisions are still switched off, but removal here is left to Update's
			// bounds check.
			Debug.Log ("Projectile did not collide with any scoring regions - no points awarded");
			rigidbody.detectCollisions = false;
			Physics.IgnoreCollision (collider, c.collider);	
		}	
	}
	
	/// <summary>
	/// The one-second delay lets the hit effects and floating text play. PlayPoofSound is then sent
	/// to this object and its parents, and Destroy triggers OnDestroy.
	/// </summary>
	IEnumerator DestroyProjectile ()
	{
		yield return new WaitForSeconds (1f);
		Debug.Log ("Sending Message Upward");
		SendMessageUpwards ("PlayPoofSound");
		Destroy (gameObject);		
	}
}
