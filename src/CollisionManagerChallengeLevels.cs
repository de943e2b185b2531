/*
 * Scores and removes projectiles on challenge levels, where several characters can be targets and
 * CountdownTimer marks which one is live. Start finds the shared objects by tag, then uses the
 * level root's name to find three or six characters by name and keep their MaterialSwitchers. The
 * switcher used for scoring starts as the highest-numbered character whose active flag is set.
 * Update moves scoring to any character that becomes active and has not been checked, marking it
 * checked on the timer, then runs the same bounds and multiplier checks as the regular manager.
 * OnCollisionEnter scores against the current switcher, and DestroyProjectile and OnDestroy remove
 * the projectile with a smoke puff and a sound.
 */
using UnityEngine;
using System.Collections;

public class CollisionManagerChallengeLevels : MonoBehaviour {

	ScoreManagerChallengeLevels scoreManager;
	/// <summary>
	/// The switcher currently used for scoring. It is reassigned in Start and Update from the
	/// timer's active flags, so hits are judged against whichever character is live.
	/// </summary>
	MaterialSwitcher switcher;
	/// <summary>
	/// Taken from the camera object; its active flags pick the live character, and its checked
	/// flags live there too, so they are shared by every projectile in the scene.
	/// </summary>
	CountdownTimer countDownTimer;
	
	float projectileCurrYPos;
	float projectileCurrZPos;
	float imageTargetCurrYPos;
	float imageTargetCurrZPos;
	/// <summary>
	/// The multiplier chosen from the camera distance; the label is rewritten only when this value
	/// changes.
	/// </summary>
	int pointMultiplier = 1;
	
	MasterGameControllerChallengeLevels masterGameControllerChallenge;

	//Switchers
	public Camera arCamera;
	/// <summary>
	/// Character transforms and their switchers are filled in Start by level name. Level7 and
	/// Level8 set only the first three; Level9 sets all six.
	/// </summary>
	public Transform charOne;
	public Transform charTwo;
	public Transform charThree;
	public Transform charFour;
	public Transform charFive;
	public Transform charSix;
	public MaterialSwitcher switcherCharOne;
	public MaterialSwitcher switcherCharTwo;
	public MaterialSwitcher switcherCharThree;
	public MaterialSwitcher switcherCharFour;
	public MaterialSwitcher switcherCharFive;
	public MaterialSwitcher switcherCharSix;
	public Transform text3DBullseye;
	public Transform text3DMedHit;
	public Transform text3DLowHit;
	public Transform imageTarget;
	public Transform hitEffectPrefab;
	public Transform smokePuffPrefab;
	public Transform levelRoot;	
	
	
	/// <summary>
	/// Working copy of the total, loaded from the score keeper at each collision and written back
	/// after points are added.
	/// </summary>
	public int score;
	public GUIText scoreText;
	
	public GUIText multiplierText;
	public float cameraZPos;
	
	Vector3 textFloat = Vector3.up * 1.25f;
	Color transparent = Color.clear;
	
	//Sound Effects	
	public AudioClip poof;
	public AudioClip bullseyeSound;
	public AudioClip impactSound;
	/// <summary>
	/// Floating text spawns a quarter unit back along z from each contact point.
	/// </summary>
	Vector3 effectOffset = new Vector3 (0f, 0f, -0.25f);
	
	void Start ()
	{
		print ("In Start function of CollisionManagerChallengeLevels");
		
		//Set various values to necessary components
		levelRoot = GameObject.FindGameObjectWithTag ("Level").GetComponent<Transform> ();
		arCamera = GameObject.FindGameObjectWithTag ("ARCamera").GetComponent<Camera> ();
		countDownTimer = arCamera.GetComponent <CountdownTimer> ();
		// Each lookup chains GetComponent onto a tag search, so every tag used here must be
		// present in the scene.
		scoreManager = GameObject.FindGameObjectWithTag ("ScoreKeeper").GetComponent<ScoreManagerChallengeLevels> ();
		scoreText = GameObject.FindGameObjectWithTag ("Score").GetComponent<GUIText> ();
		scoreText.text = "Score: " + scoreManager.score;
		imageTarget = GameObject.FindGameObjectWithTag ("ImageTarget").GetComponent<Transform> ();
		masterGameControllerChallenge = arCamera.GetComponent <MasterGameControllerChallengeLevels> ();
		// A new projectile resets this challenge controller's flag to false.
		masterGameControllerChallenge.playedSlingshotStretch = false;

		print (levelRoot.name.ToString ());
		
		// Each level name selects its own set of characters found by object name. The name must
		// match exactly, or no character switchers are set here.
		if (levelRoot.name.ToString () == "Level7") {
			//Find each switcher and assign
			charOne = GameObject.Find ("The Manager").GetComponent<Transform> ();
			charTwo = GameObject.Find ("The Gossip").GetComponent<Transform> ();
			charThree = GameObject.Find ("The Slacker").GetComponent<Transform> ();
			
			switcherCharOne = charOne.GetComponent <MaterialSwitcher> ();
			switcherCharTwo = charTwo.GetComponent <MaterialSwitcher> ();
			switcherCharThree = charThree.GetComponent <MaterialSwitcher> ();

	  		// These checks run in order, so a later active flag overrides an earlier one. Example:
	  		// if characters one and three are both active, scoring uses character three.
	  		if (countDownTimer.charOneActive == true) {
				switcher = switcherCharOne;
			}

			if (countDownTimer.charTwoActive == true) {
				switcher = switcherCharTwo;
			}

			if (countDownTimer.charThreeActive == true) {
				switcher = switcherCharThree;
			}
		}

		// Same pattern as the previous level, with a different set of three characters.
		if (levelRoot.name.ToString () == "Level8") {
			//Find each switcher and assign
			charOne = GameObject.Find ("The Geek").GetComponent<Transform> ();
			charTwo = GameObject.Find ("The HR Rep").GetComponent<Transform> ();
			charThree = GameObject.Find ("The CEO").GetComponent<Transform> ();
			
			switcherCharOne = charOne.GetComponent <MaterialSwitcher> ();
			switcherCharTwo = charTwo.GetComponent <MaterialSwitcher> ();
			switcherCharThree = charThree.GetComponent <MaterialSwitcher> ();
			
			if (countDownTimer.charOneActive == true) {
				switcher = switcherCharOne;
			}
			
			if (countDownTimer.charTwoActive == true) {
				switcher = switcherCharTwo;
			}
			
			if (countDownTimer.charThreeActive == true) {
				switcher = switcherCharThree;
			}
		}

		// The largest set: all six characters. Their active flags are checked one to six, and the
		// last active one wins.
		if (levelRoot.name.ToString () == "Level9") {
			//Find each switcher and assign
			charOne = GameObject.Find ("The Manager").GetComponent<Transform> ();
			charTwo = GameObject.Find ("The Gossip").GetComponent<Transform> ();
			charThree = GameObject.Find ("The Slacker").GetComponent<Transform> ();
			charFour = GameObject.Find ("The Geek").GetComponent<Transform> ();
			charFive = GameObject.Find ("The HR Rep").GetComponent<Transform> ();
			charSix = GameObject.Find ("The CEO").GetComponent<Transform> ();
			
			switcherCharOne = charOne.GetComponent <MaterialSwitcher> ();
			switcherCharTwo = charTwo.GetComponent <MaterialSwitcher> ();
			switcherCharThree = charThree.GetComponent <MaterialSwitcher> ();
			switcherCharFour = charFour.GetComponent <MaterialSwitcher> ();
			switcherCharFive = charFive.GetComponent <MaterialSwitcher> ();
			switcherCharSix = charSix.GetComponent <MaterialSwitcher> ();
			
			
			if (countDownTimer.charOneActive == true) {
				switcher = switcherCharOne;
			}
			
			if (countDownTimer.charTwoActive == true) {
				switcher = switcherCharTwo;
			}
			
			if (countDownTimer.charThreeActive == true) {
				switcher = switcherCharThree;
			}
			
			if (countDownTimer.charFourActive == true) {
				switcher = switcherCharFour;
			}
			
			if (countDownTimer.charFiveActive == true) {
				switcher = switcherCharFive;
			}
			
			if (countDownTimer.charSixActive == true) {
				switcher = switcherCharSix;
			}
		}
		
		multiplierText = GameObject.FindGameObjectWithTag ("Multiplier").GetComponent<GUIText> ();
		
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
		// The absolute camera z serves as the distance for the multiplier bands in Update.
		cameraZPos = Mathf.Abs (arCamera.transform.position.z);
	}
	
	void OnEnable ()
	{
	}
	
	void Update ()
	{
		// A character that becomes active after Start is adopted once. Setting its checked flag on
		// the shared timer stops a later frame or another projectile from adopting it again. If
		// several newly activate in one frame, the last block wins.
		if (countDownTimer.charOneActive == true && countDownTimer.checkedCharOne == false) {
			switcher = switcherCharOne;
			countDownTimer.checkedCharOne = true;
		}
		
		if (countDownTimer.charTwoActive == true && countDownTimer.checkedCharTwo == false) {
			switcher = switcherCharTwo;
			countDownTimer.checkedCharTwo = true;
		}
		
		if (countDownTimer.charThreeActive == true && countDownTimer.checkedCharThree == false) {
			switcher = switcherCharThree;
			countDownTimer.checkedCharThree = true;
		}
		
		// Characters four to six are only found on the six-character level, so on the other levels
		// these blocks assign whatever the fields already hold.
		if (countDownTimer.charFourActive == true && countDownTimer.checkedCharFour == false) {
			switcher = switcherCharFour;
			countDownTimer.checkedCharFour = true;
		}
		
		if (countDownTimer.charFiveActive == true && countDownTimer.checkedCharFive == false) {
			switcher = switcherCharFive;
			countDownTimer.checkedCharFive = true;
		}
		
		if (countDownTimer.charSixActive == true && countDownTimer.checkedCharSix == false) {
			switcher = switcherCharSix;
			countDownTimer.checkedCharSix = true;
		}
		
		//Update values of projectile and image target positions
		projectileCurrYPos = gameObject.transform.position.y;
		projectileCurrZPos = gameObject.transform.position.z;
		imageTargetCurrYPos = imageTarget.position.y;
		imageTargetCurrZPos = imageTarget.position.z;
		cameraZPos = Mathf.Abs (arCamera.transform.position.z);

		//Destroy projectile once it falls below or passes the image target
		if (gameObject.transform.parent.name.ToString () != "ARCameraWithTimer") {
			// The shot is out of play when it is more than 2 units below, or more than 2 units
			// past in z, the image target, and only once ammo is below its maximum.
			if (projectileCurrYPos < (imageTargetCurrYPos - 2f) || projectileCurrZPos > (imageTargetCurrZPos + 2f)) {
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
	/// Runs when DestroyProjectile destroys the projectile. It leaves a smoke puff at the last
	/// position, parented to the level root, and plays the poof if the AudioSource is enabled.
	/// </summary>
	void OnDestroy ()
	{
		Debug.Log ("ONDISABLE of COLLISIONMANAGER");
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
		// Points build on the score keeper's total, so earlier projectiles' points carry over.
		score = scoreManager.score;
		scoreText.text = "Score: " + scoreManager.score;
		
		// Scores only when the live character has no hit flags set, so each character can be
		// scored once. Example: bullseye at 3x adds 1000 × 3 = 3000.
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
			
			// Collisions are disabled and this pair is ignored, so one impact counts only once.
			rigidbody.detectCollisions = false;
			Physics.IgnoreCollision (collider, c.collider);
			
			//Turn Switcher to miss = false
			switcher.lowHit = false;
			switcher.medHit = false;
			switcher.bullseye = true;
			switcher.miss = false;
			
			score = score + (1000 * pointMultiplier);			
			print ("Points multiplied by: " + pointMultiplier);
			
			// Each contact point gets floating text, parented to the image target so it follows
			// it, and a hit effect parented to the level root.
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

			// The new total is written back to the score keeper before the label refresh.
			scoreManager.score = score;
			scoreText.text = "Score: " + scoreManager.score;
			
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

			// Medium area: 500 base points. Example: at 5x, 500 × 5 = 2500 points are added.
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
			
			// Low area: 250 base points. Example: at 3x, 250 × 3 = 750 points are added.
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
			// Nothing is scored, but collisions are still switched off; removal here waits for
			// Update's bounds check.
			Debug.Log ("Projectile did not collide with any scoring regions - no points awarded");
			rigidbody.detectCollisions = false;
			Physics.IgnoreCollision (collider, c.collider);	
		}	
	}
	
	/// <summary>
	/// Waits one second so the effects can play, sends PlayPoofSound to this object and its
	/// parents, then destroys the projectile, which runs OnDestroy.
	/// </summary>
	IEnumerator DestroyProjectile ()
	{
		yield return new WaitForSeconds (1f);
		SendMessageUpwards ("PlayPoofSound");
		Destroy (gameObject);		
	}
}
