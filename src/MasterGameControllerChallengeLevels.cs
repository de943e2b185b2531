/*
 * Runs one challenge round of an augmented-reality slingshot game. Each frame, Update keeps one
 * slingshot held under the camera and hides it when it is too near or too far from the image
 * target. It ends the round once the ammo count kept by ScoreManagerChallengeLevels reaches zero.
 * Gesture drag events slide the slingshot down a vertical line at screen centre, and releasing it
 * sets a flag that FixedUpdate consumes to reparent it to the image target and push it with force
 * proportional to the pull. Start sizes the HUD for the screen resolution, while the first
 * LateUpdate, which needs StandardGUI.instance, reads the level root to pick the high score and
 * level number. ScoreSummary records completion in LevelStatus before OnGUI shows the results
 * panel, whose buttons share pressed flags so one choice locks the rest until an EtceteraAndroid
 * alert returns Cancel.
 */
using System.Collections;
using UnityEngine;

///////////////////////////////////////////////////////////////////////////
//
//	MasterGameControllerChallengeLevels.cs
//
//	Note: Controls everything in the Challenge related game levels from UI, gameplay, etc.
//
///////////////////////////////////////////////////////////////////////////

public class MasterGameControllerChallengeLevels : MonoBehaviour { 
	
	//-------------------------------------------- GameObjects and Transforms --//
	private Transform projectileTransform;
	/// <summary>
	/// The slingshot transform that drag input moves and whose screen position becomes endingPos on
	/// release. Update sets it when spawning, and ObjToCursor refreshes it from the Slingshot tag
	/// on every latched drag.
	/// </summary>
	private Transform dragObj;
	/// <summary>
	/// Found by name in Start. ScoreSummary writes the finished level's zero-based index into its
	/// selectedChar.
	/// </summary>
	private CharacterManager charManager;
	/// <summary>
	/// Rigidbody of the current slingshot. Gravity is off while it waits under the camera object
	/// and is turned on in FixedUpdate at launch.
	/// </summary>
	private Rigidbody body;
	private Vector3 spawnPoint;
	
	/// <summary>
	/// World-unit distance between the slingshot and the image target, recomputed every Update and
	/// compared with minPlayableDistance and maxPlayableDistance.
	/// </summary>
	private float deltaDistance;
	
	//--------------------------------------------------- Bool vars -----//
	private bool launchBallFromSlingshot;
	/// <summary>
	/// Set once scoreManager.ammo drops to zero or below. In the shown code only ReplenishAmmo
	/// clears it, and while it is set no new slingshot is spawned.
	/// </summary>
	private bool outOfAmmo;
	private bool show3DText;
	/// <summary>
	/// True while the held slingshot is too near or too far from the target, and also forced true
	/// by the Exit alert reply. It blocks dragging and launching and keeps the tracking warning
	/// visible.
	/// </summary>
	private bool outOfRange;
	/// <summary>
	/// Set in Start only when the screen is 2048 pixels wide. FixedUpdate then halves the pull
	/// distance before turning it into force.
	/// </summary>
	private bool modifyPullbackStrength;
	/// <summary>
	/// Guards the out-of-ammo block in Update, so the "Out of Ammo!" text and that block's
	/// ScoreSummary start happen once.
	/// </summary>
	private bool isScoreSummaryVisible;
	/// <summary>
	/// Lets ScoreSummary hand a new high score to highScoreManager only on its first run.
	/// </summary>
	private bool isScoreUpdateComplete;
	/// <summary>
	/// False until the first LateUpdate has fetched StandardGUI.instance and read the level root.
	/// Later frames take LateUpdate's other branch.
	/// </summary>
	private bool checkedLoadedLevelRoot;
	/// <summary>
	/// Starts true, so the first drag moves the slingshot directly. It breaks when a drag comes
	/// close to or above the rest point, and it is restored only by a raycast hit on the slingshot.
	/// </summary>
	private bool latchOnCursor = true;
	
	/// <summary>
	/// Last drag info seen while the latch was held.
	/// </summary>
	private DragInfo mDragInfo;
	
	//----------------------------------------------------------- GUI vars ---//
	private string currLoadedLevel;
	/// <summary>
	/// Screen rect for the crosshair texture, built at the end of Start and drawn on every OnGUI
	/// call.
	/// </summary>
	private Rect crosshairPos;
	
	//background camera layer
	private GameObject bgCamLayerParent;
	
	/// <summary>
	/// False while a slingshot hangs under the ARCameraWithTimer object, true once it has been
	/// reparented to the image target at launch. While true, drag input does not move the object.
	/// </summary>
	public bool isLaunching = false;
	/// <summary>
	/// Taken from the image target in Start. Update and OnGUI read its showFound flag to choose
	/// between the lost-tracking frame, the out-of-range warning and normal play.
	/// </summary>
	public DefaultTrackableEventHandler h;
	/// <summary>
	/// Found by tag in Start, replacing any inspector value. It converts between screen and world
	/// points for spawning, dragging and release, and its name is compared with the slingshot's
	/// parent in the range check.
	/// </summary>
	public Camera arCamera;
	
	public bool showScoreSummary = false;  //Flag to toggle the score summary panel
	
	//-------------------------------------------- Audio sound effects --//
	public bool playedSlingshotStretch = false;
	/// <summary>
	/// Cleared at the top of each launch in FixedUpdate and set once the whoosh clip starts
	/// playing.
	/// </summary>
	public bool playedSlingshotWhoosh = false;
	
	public AudioClip slingshotPull;
	public AudioClip slingshotWhoosh;
	
	//-------------------------------------------- Transforms, Rects and GameObjects --//
	public Transform slingshot;
	/// <summary>
	/// Replaced in Start by the object tagged ImageTarget. Its position is the anchor for the
	/// playable-distance check.
	/// </summary>
	public Transform imageTarget;
	public Transform projectileObject;
	
	//--------------------------------------------------------- Textures --//
	public Texture2D statsBG;
	public Texture2D trackingLostWarningIcon1x;
	public Texture2D trackingLostWarningIcon2x;
	public Texture2D crosshair;
	
	/// <summary>
	/// Centre 60 percent of the screen, set in Start. Both the lost-tracking message and the
	/// out-of-range message are drawn inside it.
	/// </summary>
	public Rect trackingFrameRect;
	/// <summary>
	/// 64- and 128-pixel squares for the 1x and 2x warning icons. Each setup method assigns one of
	/// them together with the matching texture.
	/// </summary>
	public Rect trackingLostPixelInset1x;
	public Rect trackingLostPixelInset2x;
	
	//---------------------------------------------------------- Rects ---//
	
	//Centered even buttons - should be same (x) and different (y)
	public Rect centeredReplayButton;
	public Rect centeredPostScoreButton;
	public Rect centeredQuitButton;
	
	//Score Summary Panel specific rects
	public Rect scoreSummaryRect;
	public Rect scoreSummaryHorizontalGridRect;
	public Rect scoreSummaryFacebookRect;
	public Rect scoreSummaryFacebookIconRect;
	public Rect roundResultsTitleRect;
	public Rect roundResultsTitleRectChallenge;
	public Rect pointTotalLabelRect;
	
	//Tutorial specific rects
	public Rect tutorialHorizontalGridRect;
	public Rect tutorialOneRect;
	public Rect tutorialTwoRect;
	public Rect tutorialThreeRect;
	public Rect tutorialHorizontalGridRect2;
	
	//GUI Fonts
	public Font font1x;
	public Font font2x;
	public Font font3x;
	public Font fontSmall;
	public Font fontSmallMed;
	public Font fontMed;
	public Font fontMedLarge;
	public Font fontLarge;
	public Font fontXLarge;
	
	public Material font1xMaterial;
	public Material font2xMaterial;
	public Material font3xMaterial;
	
	//---------------------------------------------------------- Floats --//
	public float maxPlayableDistance = 13f;
	public float minPlayableDistance = 3f;
	
	/// <summary>
	/// Start sets 128. Some setup methods shrink it to 32, and the others leave 128 in place when
	/// crosshairPos is built.
	/// </summary>
	public float crosshairWidth;
	public float crosshairHeight;
	
	public float yDragPos; //Float for y axis drag pullback
	public float lockPos; //Float for lock pos at 0 y axis
	public float trackingIndicatorWidth;
	public float trackingIndicatorHeight;
	
	//--------------------------------------------------- State flags --//
	public bool tracking;
	public bool showReadySetGo = true;
	public bool calledReadySetGo;
	public bool showTutorial = true;
	
	public bool unlockedChallenge1;
	public bool unlockedChallenge2;
	public bool unlockedChallenge3;
	public bool unlockedChallengeAll;
	
	public bool showCongratsUnlockChallenge2;
	public bool showCongratsUnlockChallenge3;
	public bool showCongratsUnlockAll;
	
	/// <summary>
	/// Any summary button sets all five pressed flags together, so one press locks every button.
	/// The Cancel reply from an alert clears them all, and ReactivateFacebookButton also clears the
	/// Facebook flag alone after five seconds.
	/// </summary>
	public bool pressedReplay;
	public bool pressedNextLevel;
	public bool pressedLevelSelect;
	public bool pressedQuit;
	public bool pressedFacebook;
	
	//--------------------------------------------------- Integers --//
	public int currentAmmo; //Int to store the running ammo count
	public int maxAmmo; //Int to store the starting ammo count
	public int currentHighScore; //Int to store the running high score
	/// <summary>
	/// Set in the first LateUpdate from the level root name, Level1 through Level9 giving 1 through
	/// 9. It is embedded in the Facebook caption.
	/// </summary>
	public int levelNumber;
	
	//------------------------------------------------------ GUISkin --//
	public GUISkin skin;
	
	//--------------------------------------------------------- GUITextures --//
	public GUITexture trackingLostWarning;
	
	//-------------------------------------------------------------- GUITexts --// 
	public GUIText ammoText;
	public GUIText lastSpeed;
	public GUIText highScoreText;
	public GUIText scoreText;
	public GUIText multiplierText;
	public GUIText timerText;
	
	//---------------------------------------------------------- Vector3s --// 
	public Vector3 screenPos;
	public Vector3 worldPos;
	public Vector3 arc;
	public Vector3 arc2;
	public Vector3 newArc;
	public Vector3 newArc2;
	/// <summary>
	/// Screen position of the slingshot right after spawning, which is roughly projectileFixedPos.
	/// Its y minus endingPos.y is the pull distance that FixedUpdate turns into force.
	/// </summary>
	public Vector3 startingPos;
	/// <summary>
	/// Screen position of the dragged object at the moment the drag ended, recorded in
	/// OnDraggingEnd.
	/// </summary>
	public Vector3 endingPos;
	/// <summary>
	/// Screen x and y of the slingshot's rest point, with z as the distance in front of the camera.
	/// ScreenToWorldPoint uses it for spawning and for the out-of-range reset, and its y is also
	/// the upper limit for dragging.
	/// </summary>
	public Vector3 projectileFixedPos;
	/// <summary>
	/// Positions for the tracking-lost GUITexture in viewport units, where 0 to 1 spans the screen.
	/// Start fills them, and each setup method copies one into the warning's transform.
	/// </summary>
	public Vector3 trackingLostWarningPos1x;
	public Vector3 trackingLostWarningPos2x;
	public Vector3 trackingLostWarningiPad;
	public Vector3 trackingLostWarningiPad3;
	public Vector3 trackingLostWarningiPhone;
	public Vector3 trackingLostWarningiPhoneRetina;
	public Vector3 trackingLostWarningiPhone5;
	public Vector3 trackingLostWarningGalaxyNexus;
	public Vector3 trackingLostWarningNote;
	public Vector3 trackingLostWarningAndroidSmall320;
	public Vector3 trackingLostWarningAndroidSmall480;
	public Vector3 trackingLostWarningAndroidSmall640;
	public Vector3 trackingLostWarningAndroidSmall800;
	public Vector3 trackingLostWarningAndroid800;
	public Vector3 trackingLostWarningAndroid854;
	public Vector3 trackingLostWarningAndroid1024;
	public Vector3 trackingLostWarningAndroid1280;
	public Vector3 trackingLostWarningAndroid1600;
	public Vector3 trackingLostWarningAndroid1920;
	
	//---------------------------------------------------- Calls to Help Manager Scripts --//
	public ScoreManagerChallengeLevels scoreManager;
	public HighScoreManagerChallengeLevels highScoreManager;
	public StandardGUI sGUI;
	public LevelSwitcher lSwitch;
	public CountdownTimer timer;
	
	//General Overlayer Settings
	public LayerMask newCameraCullingMask;
	
	/// <summary>
	/// Finds its collaborators by tag or name, so each of those objects must exist in the scene. A
	/// missing one makes the chained GetComponent call throw and stops the rest of Start. It then
	/// lays out rects as screen fractions and hands off to one resolution-specific setup method.
	/// </summary>
	void Start() {
		
		//Clear unused assets from memory - this should be done in each level..	
		Resources.UnloadUnusedAssets();
		
		Debug.Log("START FUNCTION OF MASTERGAMECONTROLLERCHALLENGELEVELS");
		
		Debug.Log("SETTING UP USER INTERFACE");
		
		Debug.Log("MADE IT PAST THE BGCAMERALAYER STUFF");
		
		scoreManager = GameObject.FindGameObjectWithTag("ScoreKeeper").GetComponent<ScoreManagerChallengeLevels>();
		charManager = GameObject.Find("CharacterManager").GetComponent<CharacterManager>();
		
		isScoreSummaryVisible = false;
		
		imageTarget = GameObject.FindGameObjectWithTag("ImageTarget").GetComponent<Transform>();
		
		// The score keeper stays the source of truth for ammo: Update reloads currentAmmo from it
		// every frame.
		currentAmmo = scoreManager.ammo;
		maxAmmo = scoreManager.maxAmmo;
		
		ammoText = GameObject.FindGameObjectWithTag("Ammo").GetComponent<GUIText>();
		
		scoreText = GameObject.FindGameObjectWithTag("Score").GetComponent<GUIText>();
		multiplierText = GameObject.FindGameObjectWithTag("Multiplier").GetComponent<GUIText>();
		
		// Shows, for example, 100/100 when both counts are 100.
		ammoText.text = currentAmmo + "/" + maxAmmo;
		
		highScoreManager = GameObject.Find("HighScoreManagerChallengeLevels").GetComponent<HighScoreManagerChallengeLevels>();
		
		highScoreText = GameObject.Find("HighScore").GetComponent<GUIText>();
		
		timerText = GameObject.Find("Timer").GetComponent<GUIText>();
		
		// LevelStatus index 7 answers for challenge 2 and index 8 for challenge 3, and any stored
		// value other than -1 counts as unlocked. OnGUI later uses these flags to decide whether
		// to show a congratulations alert.
		if(LevelStatus.Get(7) != -1){
			unlockedChallenge2 = true;
		}
		
		if(LevelStatus.Get(8)!= -1){
			unlockedChallenge3 = true;
		}

		//--------------------------------------------------------- Get a handle to the DefaultTrackableHandler script -//
		h = imageTarget.GetComponent<DefaultTrackableEventHandler>();
		
		// 128 pixels is the crosshair size for any setup method that does not set its own.
		crosshairWidth = 128;
		crosshairHeight = 128;
		
		
		//------------------------------------------------------ Get handle to the tracking lost warning object -//
		trackingLostWarning = GameObject.FindGameObjectWithTag("TrackingLostWarning").GetComponent<GUITexture>();
		
		//Turn off by default since user will be tracking the marker ok by default here
		trackingLostWarning.enabled = false;
		
		// Pixel insets for the 1x and 2x warning icons, picked per resolution by the setup
		// methods.
		trackingLostPixelInset1x = new Rect(0f, 0f, 64f, 64f);
		trackingLostPixelInset2x = new Rect(0f, 0f, 128f, 128f);

		//------------------------------------------------------ Tracking lost warning message position -//
		trackingLostWarningPos1x = new Vector3(0.916f, 0.750f, 0.000f);
		trackingLostWarningPos2x= new Vector3(0.89f, 0.65f, 0.000f);
		
		trackingLostWarningiPad = new Vector3(0.873f, 0.70f, 0.000f);
		trackingLostWarningiPad3 = new Vector3(0.935f, 0.83f, 0.000f);
		
		trackingLostWarningiPhoneRetina = new Vector3(0.865f, 0.65f, 0.000f);
		trackingLostWarningiPhone5 = new Vector3(0.885f, 0.65f, 0.000f);
		
		trackingLostWarningGalaxyNexus = new Vector3(0.89f, 0.68f, 0.000f);
		
		trackingLostWarningNote = new Vector3(0.896f, 0.700f, 0.000f);
		trackingLostWarningAndroidSmall320 = new Vector3(0.86f, 0.63f, 0.000f);
		trackingLostWarningAndroidSmall480 = new Vector3(0.86f, 0.63f, 0.000f);
		
		trackingLostWarningAndroidSmall640 = new Vector3(0.895f, 0.750f, 0.000f);
		trackingLostWarningAndroidSmall800 = new Vector3(0.916f, 0.810f, 0.000f);
		trackingLostWarningAndroid800= new Vector3(0.916f, 0.76f, 0.000f);
		
		trackingLostWarningAndroid854 = new Vector3(0.920f, 0.75f, 0.000f);
		
		trackingLostWarningAndroid1024 = new Vector3(0.935f, 0.80f, 0.000f);
		
		trackingLostWarningAndroid1280 = new Vector3(0.898f, 0.750f, 0.000f);
		
		trackingLostWarningAndroid1600 = new Vector3(0.916f, 0.75f, 0.000f);
		
		trackingLostWarningAndroid1920 = new Vector3(0.93f, 0.75f, 0.000f);
		
		// On a 1280 by 800 screen this gives x 256, y 160, width 768 and height 480.
		trackingFrameRect = new Rect(Screen.width*.2f, Screen.height*.2f, Screen.width*.6f, Screen.height*.6f);
		
		//-------------------------------------------------------------- Score Summary Panel Rects -//
		scoreSummaryRect = new Rect(Screen.width*.2f, Screen.height*.05f, Screen.width*.6f, Screen.height*.9f);
		
		scoreSummaryHorizontalGridRect = new Rect(Screen.width*.2550f, Screen.height*.4f, Screen.width*.7f, Screen.height*.2f);

		scoreSummaryFacebookRect = new Rect(Screen.width*.2f, Screen.height*.6f, Screen.width*.7f, Screen.height*.2f);
		scoreSummaryFacebookIconRect = new Rect(Screen.width*.32f, Screen.height*.64f, 64f, 64f);
		
		tutorialHorizontalGridRect = new Rect(Screen.width*.265f, Screen.height*.26f, Screen.width*.7f, Screen.height*.3f);
		tutorialOneRect = new Rect(Screen.width*.44f, Screen.height*.23f, Screen.width*.7f, Screen.height*.3f);
		tutorialTwoRect = new Rect(Screen.width*.29f, Screen.height*.51f, Screen.width*.4f, Screen.height*.3f);
		
		tutorialThreeRect = new Rect(Screen.width*.15f, Screen.height*.12f, Screen.width*.7f, Screen.height*.8f);
		
		tutorialHorizontalGridRect2 = new Rect(Screen.width*.58f, Screen.height*.51f, Screen.width*.7f, Screen.height*.3f);
				
		// Screen.width/2 is integer division before the subtraction, so on a 1024-wide screen the
		// title starts at x 256 and the 512-wide label is centred.
		roundResultsTitleRect = new Rect(((Screen.width/2-256)), Screen.height*.15f, 512f, 128f);
		roundResultsTitleRectChallenge = new Rect(((Screen.width/2-384)), Screen.height*.15f, 768f, 128f);
		pointTotalLabelRect = new Rect(((Screen.width/2-256)), Screen.height*.25f, 512f, 128f);
		
		lSwitch = GameObject.Find("LevelSwitcher").GetComponent<LevelSwitcher>();
		
		arCamera = GameObject.FindGameObjectWithTag("ARCamera").GetComponent<Camera>();
		
		//Apply hide filter to selective culling mask
		arCamera.cullingMask = newCameraCullingMask;

		//---------------------------------- Projectile fixed pos per aspect ratio -//
		projectileFixedPos = new Vector3(Screen.width*.5f, Screen.height*.3f, 3f);
		
		// Only the width is tested. A 2048-wide screen also turns on the halved pullback, a
		// 1024-wide one just lowers the rest point to 25 percent, and any other width keeps 30
		// percent. For 2048 by 1536 the rest point is (1024, 384, 3).
		switch(Screen.width){
			case 2048:
				Debug.Log("IPAD3 DETECTED, ADJUSTING FIXEDPOS By -.1f");
				projectileFixedPos = new Vector3(Screen.width*.5f, Screen.height*.25f, 3f);
				
				modifyPullbackStrength = true;
				break;
			case 1024:
				Debug.Log("IPAD DETECTED, ADJUSTING FIXEDPOS By -.1f");
				projectileFixedPos = new Vector3(Screen.width*.5f, Screen.height*.25f, 3f);
				break;
			default:
				Debug.Log("NON IPAD DETECTED, KEEPING ORIGINAL FIXEDPOS");
				projectileFixedPos = new Vector3(Screen.width*.5f, Screen.height*.30f, 3f);
				break;
		}
		
		showTutorial = true;
		
		// The setup methods write to trackingLostWarning and to the HUD GUITexts found above, so
		// this dispatch must stay after those lookups. The chain matches exact width and height
		// pairs in order, and any pair not listed falls to the final else.
		if(Screen.width == 480 && Screen.height == 320){
		
			Debug.Log("iPhone resolution detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceiPhone();
		}else if(Screen.width == 960&&Screen.height == 640){
			
			Debug.Log("iPhone Retina detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceiPhoneRetina();
		}else if(Screen.width == 1136 && Screen.height == 640){
			
			Debug.Log("iPhone 5 Resolution detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceiPhone5();
		}else if(Screen.width == 1024 && Screen.height == 768){
		
			Debug.Log("iPad Resolution detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceiPad();
			
		}else if(Screen.width == 2048 && Screen.height == 1536){
		
			Debug.Log("iPad3 Resolution detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceiPad3();
			
		} else if(Screen.width == 320 && Screen.height == 240){
		
			Debug.Log("Android Small resolution detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceAndroidSmall320();
		}else if(Screen.width == 480 && Screen.height == 320){
		
			Debug.Log("Android Small resolution detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceAndroidSmall480();
		}else if(Screen.width == 640 && Screen.height == 480){
			
			SetupInterfaceAndroidSmall640();
		}else if(Screen.width == 800 && Screen.height == 600){
		
			Debug.Log("Android Small resolution detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceAndroidSmall800();
		} else if(Screen.width == 1280 && Screen.height == 960){
		
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceAndroid1280();
		} else if(Screen.width == 1280 && Screen.height == 800){
		
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			
			// The 1280-wide heights 800, 752 and 720 all share this layout.
			SetupInterfaceAndroidNote();
		} else if(Screen.width == 1280 && Screen.height == 752){
		
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceAndroidNote();
		} else if(Screen.width == 1196 && Screen.height == 720){
			
			Debug.Log("Samsung Galaxy Nexus resolution detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceAndroidGalaxyNexus();
		} else if(Screen.width == 800 && Screen.height == 480){
		
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceAndroid800();
		} else if(Screen.width == 854 && Screen.height == 480){
		
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceAndroid854();
		} else if(Screen.width == 1024 && Screen.height == 576){
			
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			
			// 1024-wide screens with heights 576, 552 and 600 all share this layout.
			SetupInterfaceAndroid1024();
		} else if(Screen.width == 1024 && Screen.height == 552){
			
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceAndroid1024();
		} else if(Screen.width == 1024 && Screen.height == 600){
			
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceAndroid1024();
		} else if(Screen.width == 1280 && Screen.height == 720){
		
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceAndroidNote();
		} else if(Screen.width == 1600 && Screen.height == 900){
		
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			
			// The three 1600-wide heights share one layout.
			SetupInterfaceAndroid1600();
		} else if(Screen.width == 1600 && Screen.height == 1000){
		
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceAndroid1600();
		} else if(Screen.width == 1600 && Screen.height == 1050){
		
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceAndroid1600();
		} else if(Screen.width == 1920 && Screen.height == 1080){
		
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			
			SetupInterfaceAndroid1920();
		}else {
			Debug.Log("No preset resolution detected: " + Screen.width + " / " + Screen.height);
			
			// Unlisted resolutions get the 800 by 480 layout, with its 128-pixel crosshair.
			SetupInterfaceAndroid800();
		}
		// The crosshair rect is built once the SetupInterface call above has set its size.
		crosshairPos = new Rect (Screen.width/2 - crosshairWidth/2, (Screen.height/2 - crosshairHeight/2), crosshairWidth, crosshairHeight);
	}

	/// <summary>
	/// Gesture and EtceteraAndroidManager expose static events, so the handlers are attached here
	/// and detached in OnDisable. Without the detach, events raised after this object is disabled
	/// would still reach it.
	/// </summary>
	void OnEnable() {
		Gesture.onTouchE += OnOn;
		Gesture.onMouse1E += OnOn;
		Gesture.onDraggingE += OnDragging;
		Gesture.onDraggingEndE += OnDraggingEnd;
		
		//hook up prompt events
		EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClicked;
		EtceteraAndroidManager.promptCancelledEvent += promptCancelled;
    }
    
    /// <summary>
    /// Besides detaching the handlers, OnDisable asks Unity to unload assets that are no longer
    /// referenced, as Start does when the level begins.
    /// </summary>
    void OnDisable() {
    	Gesture.onTouchE -= OnOn;
		Gesture.onMouse1E -= OnOn;
		Gesture.onDraggingE -= OnDragging;
		Gesture.onDraggingEndE -= OnDraggingEnd;
		
		//unhook up prompt events
		EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClicked;
		EtceteraAndroidManager.promptCancelledEvent -= promptCancelled;
	
		Debug.Log ("Unloading Unused Assets");
		Resources.UnloadUnusedAssets ();
	}
	
	//alert button callback
	void alertButtonClicked (string text)
	{
		Debug.Log ("alert button clicked: " + text );
		// The cases match the button titles passed to EtceteraAndroid.showAlert in OnGUI: Exit and
		// Quit confirm, and Cancel backs out. The Continue button of the congratulations alert
		// matches no case and changes nothing.
		switch(text){
			
			case "Exit":
				
				// Exit keeps every summary button locked, hides the panel and sets outOfRange,
				// which stops dragging, before the level switcher shows level select.
				pressedLevelSelect = true;
				pressedReplay = true;
				pressedNextLevel = true;
				pressedFacebook = true;
				pressedQuit = true;
				
				showScoreSummary = false;
				
				outOfRange = true;
				
				StartCoroutine(lSwitch.ShowLevelSelect());
				break;
				
			case "Quit":
				// Quit leaves the pressed flags set, so the panel stays locked while the switcher
				// returns to the main menu.
				StartCoroutine(lSwitch.QuitToMainMenu());
				break;
				
			case "Cancel":
			
				// Cancel clears all five flags so the summary buttons respond again.
				pressedLevelSelect = false;
				pressedReplay = false;
				pressedNextLevel = false;
				pressedFacebook = false;
				pressedQuit = false;
				break;
			}
	}
	
	/// <summary>
	/// Attached to the prompt-cancelled event in OnEnable. It only logs.
	/// </summary>
	void promptCancelled ()
	{
		Debug.Log ("promptCancelled" );
	}
	
	/// <summary>
	/// Runs in stages each frame: the range check on an existing slingshot, the tracking warning,
	/// spawning or classifying the slingshot, ammo and round-end bookkeeping, and cleanup of 3D
	/// text. The slingshot is looked up by tag each time, so whatever object currently carries the
	/// Slingshot tag is the one handled.
	/// </summary>
	void Update () {
		
		if (GameObject.FindGameObjectWithTag("Slingshot") != null && !outOfAmmo){
				
			isLaunching = false;
			
			Transform ssRangeTransform = GameObject.FindGameObjectWithTag("Slingshot").GetComponent<Transform>();
			
			//---------------------------------- Calculate distance between base image target and slingshot object -//
			deltaDistance = Vector3.Distance(ssRangeTransform.position, imageTarget.position);
			
			//------------------------------------  Check if user is trying to play outside of the range of ------------//
			if(deltaDistance > maxPlayableDistance && ssRangeTransform.parent.name == arCamera.name.ToString()){
				
				Debug.Log("Out of Range - Exceeded maximum allowed distance from image target: " + deltaDistance);
				// Hiding both the renderer and the collider makes the slingshot invisible and
				// unreachable by the raycast in OnDragging.
				ssRangeTransform.renderer.enabled = false;
				ssRangeTransform.collider.enabled = false;

				outOfRange = true;
			}else if( deltaDistance < minPlayableDistance && ssRangeTransform.parent.name == arCamera.name.ToString()){
				
				Debug.Log("Out of Range - Exceeded minimum allowed distance from image target: " + deltaDistance);
				ssRangeTransform.renderer.enabled = false;
				ssRangeTransform.collider.enabled = false;
				
				outOfRange = true;
			}else if(!ssRangeTransform.renderer.enabled && deltaDistance < maxPlayableDistance){
					
				// Restoring has no parent test, so any hidden slingshot comes back once its
				// distance is under maxPlayableDistance.
				Debug.Log("In range - Renderer restored: " + deltaDistance);
				ssRangeTransform.renderer.enabled = true;
				ssRangeTransform.collider.enabled = true;
				
				outOfRange = false;
			}
		}
				
		// The warning is hidden only when the target is found and the slingshot is in range. Lost
		// tracking or an out-of-range distance shows it.
		if(h != null ){
			if(h.showFound){
				//Hide GUITracking warning
				if(!outOfRange){
					trackingLostWarning.enabled = false;
				}else{
					trackingLostWarning.enabled = true;
				}
			}else{
				//Show GUITracking warning
				trackingLostWarning.enabled = true;
			}
		}
		
		// No object tagged Slingshot and ammo left: a new one is spawned at the rest point, using
		// the camera's local rotation.
		if( GameObject.FindGameObjectWithTag("Slingshot") == null && !outOfAmmo ){
			
			isLaunching = false;
	
			Quaternion slingshotRotation = arCamera.transform.localRotation;
			
			Debug.Log("NOT FIRST SPAWN");
			
			Debug.Log("Projectile FixedPos right BEFORE the instantiation call: " + projectileFixedPos);
			
			// ScreenToWorldPoint turns the rest point's pixels and 3-unit depth into a world
			// position in front of the camera.
			Transform slObject= (Transform)Instantiate(slingshot,arCamera.ScreenToWorldPoint( projectileFixedPos ), slingshotRotation);
			
			Debug.Log("Projectile FixedPos right AFTER the instantiation call: " + projectileFixedPos);
			
			Debug.Log("Projectile local Position AFTER: "+ slObject.localPosition);
			Debug.Log("Projectile globel Position AFTER: "+ slObject.position);			
			
			// startingPos is read back from the placed object, so the pull in FixedUpdate is
			// measured from where the slingshot actually sits on screen.
			startingPos = arCamera.WorldToScreenPoint(slObject.position);
			
			dragObj = slObject;
			
			//Set parent to camera to keep slingshot in facing front
			slObject.parent = GameObject.Find("ARCameraWithTimer").transform;
			
			// Gravity stays off, so the parented slingshot hangs at the rest point until
			// FixedUpdate turns gravity on at launch.
			body = slObject.gameObject.GetComponent<Rigidbody>();
			body.useGravity = false;
		}else if(GameObject.FindGameObjectWithTag("Slingshot") != null && GameObject.FindGameObjectWithTag("Slingshot").transform.parent.name.ToString() == "ARCameraWithTimer"){
			isLaunching = false;
		}else if(GameObject.FindGameObjectWithTag("Slingshot") !=  null && GameObject.FindGameObjectWithTag("Slingshot").transform.parent.name.ToString() == "ImageTarget"){
			isLaunching = true;
		}else if( GameObject.FindGameObjectWithTag("Slingshot") == null && outOfAmmo){
			
			// With no slingshot and no ammo left, the round-end coroutine is started by name.
			StartCoroutine("ScoreSummary");
		}
		
		// Re-reading ammo from the score keeper keeps this copy in step with changes made there,
		// including the decrement that FixedUpdate writes back.
		currentAmmo = scoreManager.ammo;
		
		// outOfAmmo latches on the first frame that ammo is zero or negative.
		if(!outOfAmmo && currentAmmo <= 0){
			outOfAmmo = true;	
		}
		
		// Runs once, because isScoreSummaryVisible is set right after the coroutine starts.
		if(outOfAmmo && !isScoreSummaryVisible){
			
			Debug.Log("Out of ammo!");
			ammoText.text = "Out of Ammo!";
			StartCoroutine("ScoreSummary");
			isScoreSummaryVisible = true;
		}
		
		//Remove droppings
		if(GameObject.FindGameObjectWithTag("3DText") != null){
			
			show3DText = true;
			// While any object tagged 3DText exists, each frame starts DestroyText, which removes
			// the first such object it finds after 1.1 seconds.
			StartCoroutine("DestroyText");
		}
	}
	
	/// <summary>
	/// Applies the launch requested by OnDraggingEnd in the physics step, then clears the request,
	/// so one release gives one push and one ammo decrement.
	/// </summary>
	void FixedUpdate () {
		
		//Check if we're launching
		if(launchBallFromSlingshot){
		
			//Allow the whoosh sound to be played at least once in this instantiation
			playedSlingshotWhoosh = false;
			
			// The launched object is whichever one currently carries the Slingshot tag, and this
			// lookup needs it to exist when the flag is set.
			Transform slObject = GameObject.FindGameObjectWithTag("Slingshot").GetComponent<Transform>();
			
			// Moving the parent from the camera object to the image target lets the projectile fly
			// in the target's space instead of following the camera.
			slObject.parent = GameObject.FindGameObjectWithTag("ImageTarget").GetComponent<Transform>();
			
			body = slObject.GetComponent<Rigidbody>();
			
			//------------- New slingshot launch stuff //
			body.useGravity = true;
			
			// Pull distance in screen pixels: rest y minus release y, positive when pulled
			// downward. For example, a start of 192 and a release of 130 give 62, or 31 with the
			// 2048-wide halving.
			float pullBackLaunchStrength = 0f;
		
			if(modifyPullbackStrength){
				pullBackLaunchStrength = (startingPos.y-endingPos.y)/2;
				Debug.Log("Delta of pullback iPAD3: " + pullBackLaunchStrength);
			}else{
				pullBackLaunchStrength = (startingPos.y-endingPos.y);
				Debug.Log("Delta of pullback: " + pullBackLaunchStrength);
			}
						
			// The absolute value times 10, rounded, so a 62-pixel pull becomes 620.
			int ssValue = Mathf.RoundToInt(Mathf.Abs(pullBackLaunchStrength) * 10);
			
			// Thrust is relative to the object's own axes: up by half the value and forward by the
			// full value, so 620 gives (0, 310, 620). Spin is a tenth of the value around x, which
			// is 62 here.
			Vector3 forwardThrust = new Vector3(0f, ssValue/2f, (1 * ssValue));
			Vector3 forwardSpin = new Vector3((ssValue * .1f), 0f, 0f);
	
			body.AddRelativeForce(forwardThrust);
			body.AddRelativeTorque(forwardSpin);
			
			//Play whoosh sound effect if we haven't already
			if(!playedSlingshotWhoosh){
		
				//Ensure the audio hasn't been muted on startup.. so set it to Standard's set level
				audio.volume = sGUI.soundLevel;
		
				// Because the flag is cleared at the top of each launch, the clip test is what
				// prevents a restart. The whoosh is loaded and played only when another clip is
				// loaded, such as the pull clip set in ObjToCursor.
				if(audio.clip != slingshotWhoosh){
					audio.Stop();
					audio.clip = slingshotWhoosh;
				
					audio.Play();
				
					playedSlingshotWhoosh = true;
				}
			}
			
			//Subtract 1 ammo
			currentAmmo--;
			// The decremented count is written back to the score keeper, which Update reads each
			// frame. When it reaches zero, Update ends the round.
			scoreManager.ammo = currentAmmo;
			ammoText.text = scoreManager.ammo + "/" + scoreManager.maxAmmo;
			
			// Clearing the request last keeps the next FixedUpdate from launching again.
			launchBallFromSlingshot = false;
		}
	}
	
	/// <summary>
	/// Draws the crosshair on every call, then at most one tracking message, then the score summary
	/// once showScoreSummary is set, then the tutorial panel. Each button action is also gated by a
	/// pressed flag, so a choice is acted on only once.
	/// </summary>
	void OnGUI() {
		
		//Crosshair
		GUI.depth = 1;
		GUI.DrawTexture(crosshairPos, crosshair);
		
		//Show Tracking Rect if nothing is currently found and we're not showing score summary
		if(!showScoreSummary && !h.showFound){
			
			// customStyles[6] frames the area and customStyles[7] draws the message in the same
			// rect. The label is drawn after the box so it lands on top.
			GUI.depth = 4;
			GUI.Box (trackingFrameRect, GUIContent.none, skin.customStyles[6]);
			
			GUI.depth = 5;
			GUI.Label(trackingFrameRect, "Center the image target within\nthis frame to play.", skin.customStyles[7]);
			
		}
		
		//Show Tracking Rect with out of range warning
		if(!showScoreSummary && h.showFound && outOfRange){
			// When the target is found but the slingshot is out of range, the same frame shows a
			// different message. This case and the lost-tracking case cannot both hold in one
			// call.
			GUI.depth = 4;
			GUI.Box (trackingFrameRect, GUIContent.none, skin.customStyles[6]);
			
			GUI.depth = 5;
			GUI.Label(trackingFrameRect, "Out of Range!\n\nYou are too close or too far away.", skin.customStyles[7]);
		}
		
		//Prevent out of range warning from showing at first
		if(!showScoreSummary && h.showFound && !calledReadySetGo){
			calledReadySetGo = true;
		}
		
		//Score Summary
		//-----------------
		if(showScoreSummary){
			
			//Check if we have unlocked a new challenge level
			if(unlockedChallenge2 && !showCongratsUnlockChallenge2 && !PlayerPrefs.HasKey("UnlockChallenge2")){
				
				// Unlock alerts go out one per OnGUI call through the else-if chain: challenge 2
				// first, then 3, then the all-clear. Each show flag stops a repeat in this scene,
				// and the PlayerPrefs key written by ShowCongratsUnlock stops a repeat on later
				// plays.
				Debug.Log("Firing coroutine to show congrats dialog for unlocking challenge level #2");
				
				StartCoroutine("ShowCongratsUnlock", "2" );
				
				showCongratsUnlockChallenge2 = true;
			}else if(unlockedChallenge3 && !showCongratsUnlockChallenge3 && !PlayerPrefs.HasKey("UnlockChallenge3") ){

				Debug.Log("Firing coroutine to show congrats dialog for unlocking challenge level #3");
				
				StartCoroutine("ShowCongratsUnlock", "3" );
				
				showCongratsUnlockChallenge3 = true;
			}else if(unlockedChallengeAll && !showCongratsUnlockAll && !PlayerPrefs.HasKey("UnlockChallengeAll")){
				
				Debug.Log("Firing coroutine to show congrats dialog for unlocking everything");
				
				StartCoroutine("ShowCongratsUnlock", "4" );
				
				showCongratsUnlockAll = true;
				
			}

			// The points label reads scoreManager.score on every call, so it always shows the
			// current score.
			GUI.depth = 2;
			
			GUI.Box(scoreSummaryRect, GUIContent.none, skin.box);
			
			GUI.depth = 3;
			//Draw "round results"
			GUI.Label(roundResultsTitleRect, "Round Results", skin.label);
			//Draw total points
			GUI.Label(pointTotalLabelRect, "Points: " + scoreManager.score, skin.label);
			
			// GUILayout places the buttons in a row inside this area. Each button's size comes
			// from skin.button.fixedWidth and fixedHeight, which the setup method chose for the
			// resolution.
			GUILayout.BeginArea(scoreSummaryHorizontalGridRect);
			GUILayout.BeginHorizontal();
			
			// Every summary button sets all five pressed flags before acting, so after one choice
			// none of the others responds.
			if(GUILayout.Button("Replay", skin.button, GUILayout.Width(skin.button.fixedWidth), GUILayout.Height(skin.button.fixedHeight)) && ! pressedReplay ){
				pressedReplay = true;
				
				pressedLevelSelect = true;
				pressedNextLevel = true;
				pressedFacebook = true;
				pressedQuit = true;
				
				StartCoroutine("ReplayLevel");
				
			}
			
			// On Level9 the middle slot becomes Level Select, which asks for confirmation; the
			// reply arrives in alertButtonClicked. Other levels show Next Level instead, and both
			// buttons are gated by pressedNextLevel.
			if( sGUI.currentlyLoadedLevelRoot.name.ToString() == "Level9"){
				if ( GUILayout.Button( "Level\nSelect", skin.button, GUILayout.Width(skin.button.fixedWidth), GUILayout.Height(skin.button.fixedHeight)) && ! pressedNextLevel){
					pressedReplay = true;
				
					pressedLevelSelect = true;
					pressedNextLevel = true;
					pressedFacebook = true;
					pressedQuit = true;
					
					string[] buttons = new string[2]  { "Exit", "Cancel"};
					EtceteraAndroid.showAlert("Exit to Level Select?", "You are about to exit the game and return to Level Select.  Are you sure?", buttons[0].ToString(), buttons[1].ToString());
				}
			}else if ( GUILayout.Button( "Next\nLevel", skin.button, GUILayout.Width(skin.button.fixedWidth), GUILayout.Height(skin.button.fixedHeight)) && ! pressedNextLevel){
				pressedReplay = true;
				
				pressedLevelSelect = true;
				pressedNextLevel = true;
				pressedFacebook = true;
				pressedQuit = true;
				
				// LoadNextLevel maps the current LevelN root to LevelN+1 for levels 1 through 8.
				StartCoroutine("LoadNextLevel");
			}
				
			// Quit also confirms through an alert, and only the Quit reply actually leaves the
			// level.
			if( GUILayout.Button( "Quit", skin.button, GUILayout.Width(skin.button.fixedWidth), GUILayout.Height(skin.button.fixedHeight)) && ! pressedQuit){
				pressedReplay = true;
				
				pressedLevelSelect = true;
				pressedNextLevel = true;
				pressedFacebook = true;
				pressedQuit = true;
				
				string[] buttons = new string[2]  { "Quit", "Cancel"};
				EtceteraAndroid.showAlert("Quit Game?", "You are about to exit the game and return to the Main Menu.  Are you sure?", buttons[0].ToString(), buttons[1].ToString());
			}
			
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			
			// The Facebook icon locks itself, schedules ReactivateFacebookButton to unlock it
			// after five seconds, and opens the share dialog right away.
			if(GUI.Button(scoreSummaryFacebookIconRect, GUIContent.none, skin.customStyles[10]) && !pressedFacebook){
				
				pressedFacebook = true;
				
				StartCoroutine("ReactivateFacebookButton");
				
				PostDialog();
			}
			if(GUI.Button(scoreSummaryFacebookRect, "<- Share score on \nFacebook?", skin.customStyles[9])){
				
			}
		}
	
		// The tutorial shows when help-at-startup is on, or when level seven has never been
		// completed. Tapping the panel closes it.
		if(showTutorial && sGUI.toggle1){
			GUI.depth = 4;
			// The whole panel is a button, so a tap anywhere on it sets showTutorial to false.
			// That also re-enables dragging, which OnDragging blocks while the tutorial shows.
			if ( GUI.Button( scoreSummaryRect, GUIContent.none, skin.box)  )
			{
				showTutorial = false;
			}
			
			GUI.depth = 5;	
			//Draw "Rules"
			GUI.Label(roundResultsTitleRect, "Challenge Mode!", skin.label);
			
			// The rules text is drawn as a button styled by customStyles[15], whose font each
			// setup method sets for the resolution.
			if( GUI.Button(tutorialThreeRect,"Race against the clock to\nScore as many points as\nPossible in one minute.\n\nYour ammo has been\nIncreased to 100!\n\nCharacters will alternate\nAnd change locations so\nStay alert!", skin.customStyles[15]) )
			{
			
			}
		}
		
		// The same panel as above, for players with help at startup turned off. Once the
		// hasPlayedLevelSeven key exists, this block stops drawing.
		if(showTutorial && !sGUI.toggle1 && !PlayerPrefs.HasKey("hasPlayedLevelSeven")){
			GUI.depth = 4;
			if ( GUI.Button( scoreSummaryRect, GUIContent.none, skin.box)  )
			{
				showTutorial = false;
			}
			
			GUI.depth = 5;	
			//Draw "Rules"
			GUI.Label(roundResultsTitleRect, "Challenge Mode!", skin.label);
			
			if( GUI.Button(tutorialThreeRect,"Race against the clock to\nScore as many points as\nPossible in one minute.\n\nYour ammo has been\nIncreased to 100!\n\nCharacters will alternate\nAnd change locations so\nStay alert!", skin.customStyles[15]) )
			{
			
			}
		}
	}
	
	/// <summary>
	/// The first LateUpdate does the setup that needs StandardGUI.instance, after every Start has
	/// run. With help at startup off, later frames close the tutorial once level seven is marked as
	/// played.
	/// </summary>
	void LateUpdate () {
		if(!checkedLoadedLevelRoot){
		
			//----------------------------------------- Set score needed to advance to next level --//
			Debug.Log("Level root not checked/stored yet... checking now");
			// The progress dialog is hidden once, on the first LateUpdate.
			EtceteraAndroid.hideProgressDialog();
			//void Start() is called BEFORE so load up the singleton instance of the Standard GUI for local use here
			sGUI = StandardGUI.instance;
			
			// Sets the starting tutorial state: on with help at startup, on for a player without
			// the hasPlayedLevelSeven key, and off otherwise.
			if(sGUI.toggle1){
				Debug.Log("sGUI toggle1 is set to true, means SHOW help at startup");
				showTutorial = true;
			}else if(!PlayerPrefs.HasKey("hasPlayedLevelSeven") ){
				showTutorial = true;
			}else{
				showTutorial = false;
			}
			
			print ("Currently loaded level root: " + sGUI.currentlyLoadedLevelRoot);
			
			// The root's name picks the matching high-score field and sets levelNumber. For
			// example, Level7 loads highScore7, shows it after "High Score: " and sets 7. Any
			// other name sets currentHighScore to 0 and leaves levelNumber and highScoreText as
			// they were; ScoreSummary compares the final score with currentHighScore.
			switch(sGUI.currentlyLoadedLevelRoot.name.ToString()){
				case "Level1":
					currentHighScore = highScoreManager.highScore1;
					Debug.Log ("Loaded Level is level 1, setting currentHighScore to: " + currentHighScore);
					highScoreText.text = "High Score: " + currentHighScore;
					
					levelNumber = 1;
					break;
				case "Level2":
					currentHighScore = highScoreManager.highScore2;
					Debug.Log ("Loaded Level is level 2, setting currentHighScore to: " + currentHighScore);
					highScoreText.text = "High Score: " + currentHighScore;
					
					levelNumber = 2;
					break;
				case "Level3":
					currentHighScore = highScoreManager.highScore3;
					Debug.Log ("Loaded Level is level 3, setting currentHighScore to: " + currentHighScore);
					highScoreText.text = "High Score: " + currentHighScore;
					
					levelNumber = 3;
					break;
				case "Level4":
					currentHighScore = highScoreManager.highScore4;
					Debug.Log ("Loaded Level is level 4, setting currentHighScore to: " + currentHighScore);
					highScoreText.text = "High Score: " + currentHighScore;
					
					levelNumber = 4;
					break;
				case "Level5":
					currentHighScore = highScoreManager.highScore5;
					Debug.Log ("Loaded Level is level 5, setting currentHighScore to: " + currentHighScore);
					highScoreText.text = "High Score: " + currentHighScore;
					
					levelNumber = 5;
					break;
				case "Level6":
					currentHighScore = highScoreManager.highScore6;
					Debug.Log ("Loaded Level is level 6, setting currentHighScore to: " + currentHighScore);
					highScoreText.text = "High Score: " + currentHighScore;
					
					levelNumber = 6;
					break;
				case "Level7":
					currentHighScore = highScoreManager.highScore7;
					Debug.Log ("Loaded Level is level 7, setting currentHighScore to: " + currentHighScore);
					highScoreText.text = "High Score: " + currentHighScore;
					
					levelNumber = 7;
					break;
				case "Level8":
					currentHighScore = highScoreManager.highScore8;
					Debug.Log ("Loaded Level is level 8, setting currentHighScore to: " + currentHighScore);
					highScoreText.text = "High Score: " + currentHighScore;
					
					levelNumber = 8;
					break;
				case "Level9":
					currentHighScore = highScoreManager.highScore9;
					Debug.Log ("Loaded Level is level 9, setting currentHighScore to: " + currentHighScore);
					highScoreText.text = "High Score: " + currentHighScore;
					
					levelNumber = 9;
					break;
				default:
					Debug.Log ("Default case (no level root was found), setting currentHighScore to 0");
					currentHighScore = 0;
					break;
			}
			
			//setup ref for later use in updates
			checkedLoadedLevelRoot = true;
		}else{
			if(!sGUI.toggle1){
				if(PlayerPrefs.HasKey("hasPlayedLevelSeven") ){
					showTutorial = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Layout for 480 by 320: 1x icon and HUD fonts, a 32-pixel crosshair, small skin fonts and
	/// 72-pixel buttons. The warning position is taken from trackingLostWarningAndroidSmall480.
	/// </summary>
	void SetupInterfaceiPhone(){
		
		Debug.Log("iPhone resolution detected: " + Screen.width + " / " + Screen.height);
		
		trackingLostWarning.transform.position = trackingLostWarningAndroidSmall480;
		trackingLostWarning.texture = trackingLostWarningIcon1x;
		trackingLostWarning.pixelInset = trackingLostPixelInset1x;
		
		scoreText.font = font1x;
		ammoText.font = font1x;
		multiplierText.font = font1x;
		highScoreText.font = font1x;
		timerText.font = font1x;
		
		scoreText.material = font1xMaterial;
		ammoText.material = font1xMaterial;
		multiplierText.material = font1xMaterial;
		highScoreText.material = font1xMaterial;
		timerText.material = font1xMaterial;
		
		// With a 32-pixel crosshair, crosshairPos, which is built after this returns, sits at
		// (224, 144) on a 480 by 320 screen.
		crosshairWidth = 32f;
		crosshairHeight = 32f;
		
		//Score Summary Panel Rects
		scoreSummaryRect = new Rect(Screen.width*.2f, Screen.height*.05f, Screen.width*.6f, Screen.height*.9f);
		scoreSummaryHorizontalGridRect = new Rect(Screen.width*.27f, Screen.height*.36f, Screen.width*.7f, Screen.height*.5f);
		scoreSummaryFacebookRect = new Rect(Screen.width*.2f, Screen.height*.6f, Screen.width*.7f, Screen.height*.2f);
		scoreSummaryFacebookIconRect = new Rect(Screen.width*.32f, Screen.height*.64f, 32f, 32f);

		centeredReplayButton = new Rect(0f, 0f, 72f, 72f);
		centeredPostScoreButton = new Rect(0f, 0f, 72f, 72f);
		centeredQuitButton = new Rect(0f, 0f, 72f, 72f);
		
		// Integer centring: 480/2 - 128 = 112, so the 256-wide title spans x 112 to 368.
		roundResultsTitleRect = new Rect(((Screen.width/2-128)), Screen.height*.15f, 256f, 64f);
		pointTotalLabelRect = new Rect(((Screen.width/2-128)), Screen.height*.25f, 256f, 64f);
		
		// skin is a shared GUISkin object, so these font and size changes affect everything that
		// draws with it, not only this controller.
		skin.label.font = fontSmall;
		skin.customStyles[9].font = fontSmall;
		skin.button.font = fontSmall;
		
		skin.customStyles[11].font = fontSmall;
		skin.customStyles[15].font = fontSmall;
		
		//--------------Button's Fixed Width and Fixed Height are used by GUILayoutOption //
		skin.button.fixedWidth = 72f;
		skin.button.fixedHeight = 72f;
		
	}
	
	/// <summary>
	/// Layout for 960 by 640: 2x warning icon and HUD fonts, a 128-pixel crosshair, a large label
	/// font and 160-pixel buttons.
	/// </summary>
	void SetupInterfaceiPhoneRetina(){
		
		Debug.Log("iPhone Retina resolution detected: " + Screen.width + " / " + Screen.height);
		
		trackingLostWarning.transform.position = trackingLostWarningiPhoneRetina;
		trackingLostWarning.texture = trackingLostWarningIcon2x;
		trackingLostWarning.pixelInset = trackingLostPixelInset2x;
		
		scoreText.font = font2x;
		ammoText.font = font2x;
		multiplierText.font = font2x;
		highScoreText.font = font2x;
		timerText.font = font2x;
		
		scoreText.material = font2xMaterial;
		ammoText.material = font2xMaterial;
		multiplierText.material = font2xMaterial;
		highScoreText.material = font2xMaterial;
		timerText.material = font2xMaterial;
		
		crosshairWidth = 128f;
		crosshairHeight = 128f;
		
		//Score Summary Panel Rects
		scoreSummaryRect = new Rect(Screen.width*.2f, Screen.height*.05f, Screen.width*.6f, Screen.height*.9f);
		
		scoreSummaryHorizontalGridRect = new Rect(Screen.width*.25f, Screen.height*.36f, Screen.width*.7f, Screen.height*.5f);
		
		scoreSummaryFacebookRect = new Rect(Screen.width*.220f, Screen.height*.61f, Screen.width*.7f, Screen.height*.2f);
		
		scoreSummaryFacebookIconRect = new Rect(Screen.width*.32f, Screen.height*.64f, 72f, 72f);
		
		centeredReplayButton = new Rect(0f, 0f, 72f, 72f);
		centeredPostScoreButton = new Rect(0f, 0f, 72f, 72f);
		centeredQuitButton = new Rect(0f, 0f, 72f, 72f);
		
		// On a 960-wide screen, 480 - 256 puts the 512-wide title at x 224.
		roundResultsTitleRect = new Rect(((Screen.width/2-256)), Screen.height*.15f, 512f, 64f);
		pointTotalLabelRect = new Rect(((Screen.width/2-256)), Screen.height*.25f, 512f, 64f);
		
		skin.label.font = fontLarge;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontMed;
		
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;

		skin.button.fixedWidth = 160f;
		skin.button.fixedHeight = 160f;
		
	}
	
	/// <summary>
	/// Layout for 1136 by 640. It matches the 960 by 640 layout except for a few offsets and a
	/// button grid area 90 percent of the screen tall.
	/// </summary>
	void SetupInterfaceiPhone5(){
		Debug.Log("iPhone 5 resolution detected: " + Screen.width + " / " + Screen.height);
		
		trackingLostWarning.transform.position = trackingLostWarningiPhone5;
		trackingLostWarning.texture = trackingLostWarningIcon2x;
		trackingLostWarning.pixelInset = trackingLostPixelInset2x;
		
		scoreText.font = font2x;
		ammoText.font = font2x;
		multiplierText.font = font2x;
		highScoreText.font = font2x;
		timerText.font = font2x;
		
		scoreText.material = font2xMaterial;
		ammoText.material = font2xMaterial;
		multiplierText.material = font2xMaterial;
		highScoreText.material = font2xMaterial;
		timerText.material = font2xMaterial;
		
		crosshairWidth = 128f;
		crosshairHeight = 128f;
		
		//Score Summary Panel Rects
		scoreSummaryRect = new Rect(Screen.width*.2f, Screen.height*.05f, Screen.width*.6f, Screen.height*.9f);
		
		scoreSummaryHorizontalGridRect = new Rect(Screen.width*.28f, Screen.height*.375f, Screen.width*.7f, Screen.height*.9f);
		
		scoreSummaryFacebookRect = new Rect(Screen.width*.220f, Screen.height*.61f, Screen.width*.7f, Screen.height*.2f);
		
		scoreSummaryFacebookIconRect = new Rect(Screen.width*.34f, Screen.height*.64f, 72f, 72f);
		
		centeredReplayButton = new Rect(0f, 0f, 72f, 72f);
		centeredPostScoreButton = new Rect(0f, 0f, 72f, 72f);
		centeredQuitButton = new Rect(0f, 0f, 72f, 72f);
		
		roundResultsTitleRect = new Rect(((Screen.width/2-256)), Screen.height*.15f, 512f, 64f);
		pointTotalLabelRect = new Rect(((Screen.width/2-256)), Screen.height*.25f, 512f, 64f);
		
		skin.label.font = fontLarge;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontMed;
		
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;
		
		skin.button.fixedWidth = 160f;
		skin.button.fixedHeight = 160f;
	}
	
	/// <summary>
	/// Layout for 1024 by 768 with 1x icon and HUD fonts. It takes its warning position from the
	/// same field as the 2048 by 1536 layout and leaves the crosshair at its 128-pixel default. It
	/// also moves the tutorial rects and lowers the title to 18 percent of the height.
	/// </summary>
	void SetupInterfaceiPad(){
		
		Debug.Log("iPad resolution detected: " + Screen.width + " / " + Screen.height);
		
		trackingLostWarning.transform.position = trackingLostWarningiPad3;
		
		trackingLostWarning.texture = trackingLostWarningIcon1x;
		trackingLostWarning.pixelInset = trackingLostPixelInset1x;
		
		scoreText.font = font1x;
		ammoText.font = font1x;
		multiplierText.font = font1x;
		highScoreText.font = font1x;
		timerText.font = font1x;
		
		scoreText.material = font1xMaterial;
		ammoText.material = font1xMaterial;
		multiplierText.material = font1xMaterial;
		highScoreText.material = font1xMaterial;
		timerText.material = font1xMaterial;
		
		//Score Summary Panel Rects
		scoreSummaryRect = new Rect(Screen.width*.2f, Screen.height*.05f, Screen.width*.6f, Screen.height*.9f);
		
		scoreSummaryHorizontalGridRect = new Rect(Screen.width*.27f, Screen.height*.36f, Screen.width*.7f, Screen.height*.5f);
		
		scoreSummaryFacebookRect = new Rect(Screen.width*.210f, Screen.height*.61f, Screen.width*.7f, Screen.height*.2f);
		
		scoreSummaryFacebookIconRect = new Rect(Screen.width*.32f, Screen.height*.64f, 72f, 72f);
		
		centeredReplayButton = new Rect(0f, 0f, 72f, 72f);
		centeredPostScoreButton = new Rect(0f, 0f, 72f, 72f);
		centeredQuitButton = new Rect(0f, 0f, 72f, 72f);
		
		// 1024/2 - 256 = 256, which centres the 512-wide title.
		roundResultsTitleRect = new Rect(((Screen.width/2-256)), Screen.height*.18f, 512f, 128f);
		pointTotalLabelRect = new Rect(((Screen.width/2-256)), Screen.height*.28f, 512f, 128f);
		
		tutorialOneRect = new Rect(Screen.width*.44f, Screen.height*.23f, Screen.width*.7f, Screen.height*.3f);
		tutorialTwoRect = new Rect(Screen.width*.29f, Screen.height*.53f, Screen.width*.4f, Screen.height*.3f);
		tutorialHorizontalGridRect = new Rect(Screen.width*.275f, Screen.height*.32f, Screen.width*.7f, Screen.height*.3f);
		tutorialHorizontalGridRect2 = new Rect(Screen.width*.58f, Screen.height*.56f, Screen.width*.7f, Screen.height*.3f);
		
		skin.label.font = fontMedLarge;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontMed;
		
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;
		
		skin.button.fixedWidth = 160f;
		skin.button.fixedHeight = 160f;
	}
	
	/// <summary>
	/// Layout for 2048 by 1536. It is the only layout using the 3x HUD fonts, and it uses a
	/// 144-pixel Facebook icon, 1024-wide title labels and 256-pixel buttons; the crosshair keeps
	/// its 128-pixel default.
	/// </summary>
	void SetupInterfaceiPad3(){
		
		Debug.Log("iPad3 resolution detected: " + Screen.width + " / " + Screen.height);
		
		//iPad3
		trackingLostWarning.transform.position = trackingLostWarningiPad3;
		trackingLostWarning.texture = trackingLostWarningIcon2x;
		trackingLostWarning.pixelInset = trackingLostPixelInset2x;
		
		scoreText.font = font3x;
		ammoText.font = font3x;
		multiplierText.font = font3x;
		highScoreText.font = font3x;
		timerText.font = font3x;
		
		scoreText.material = font3xMaterial;
		ammoText.material = font3xMaterial;
		multiplierText.material = font3xMaterial;
		highScoreText.material = font3xMaterial;
		timerText.material = font3xMaterial;
		
		//Score Summary Panel Rects
		scoreSummaryRect = new Rect(Screen.width*.2f, Screen.height*.05f, Screen.width*.6f, Screen.height*.9f);
		
		scoreSummaryHorizontalGridRect = new Rect(Screen.width*.32f, Screen.height*.385f, Screen.width*.7f, Screen.height*.50f);
		
		scoreSummaryFacebookRect = new Rect(Screen.width*.210f, Screen.height*.595f, Screen.width*.7f, Screen.height*.2f);
		
		scoreSummaryFacebookIconRect = new Rect(Screen.width*.32f, Screen.height*.64f, 144f, 144f);
		
		centeredReplayButton = new Rect(0f, 0f, 72f, 72f);
		centeredPostScoreButton = new Rect(0f, 0f, 72f, 72f);
		centeredQuitButton = new Rect(0f, 0f, 72f, 72f);
		
		// 2048/2 - 512 = 512, which centres the 1024-wide title.
		roundResultsTitleRect = new Rect(((Screen.width/2-512)), Screen.height*.18f, 1024f, 128f);
		pointTotalLabelRect = new Rect(((Screen.width/2-512)), Screen.height*.28f, 1024f, 128f);
		
		tutorialOneRect = new Rect(Screen.width*.44f, Screen.height*.23f, Screen.width*.7f, Screen.height*.3f);
		tutorialTwoRect = new Rect(Screen.width*.29f, Screen.height*.52f, Screen.width*.4f, Screen.height*.3f);
		tutorialHorizontalGridRect = new Rect(Screen.width*.275f, Screen.height*.32f, Screen.width*.7f, Screen.height*.3f);
		tutorialHorizontalGridRect2 = new Rect(Screen.width*.58f, Screen.height*.56f, Screen.width*.7f, Screen.height*.3f);
		
		skin.label.font = fontXLarge;
		skin.customStyles[9].font = fontXLarge;
		skin.button.font = fontLarge;
		
		skin.customStyles[11].font = fontXLarge;
		skin.customStyles[15].font = fontXLarge;
		
		skin.button.fixedWidth = 256f;
		skin.button.fixedHeight = 256f;
	}
	
	/// <summary>
	/// Layout for 320 by 240, with the same sizes as the 480 by 320 layout but its own warning
	/// position.
	/// </summary>
	void SetupInterfaceAndroidSmall320(){
		
		Debug.Log("Android Small 320 resolution detected: " + Screen.width + " / " + Screen.height);
		
		trackingLostWarning.transform.position = trackingLostWarningAndroidSmall320;
		trackingLostWarning.texture = trackingLostWarningIcon1x;
		trackingLostWarning.pixelInset = trackingLostPixelInset1x;
		
		scoreText.font = font1x;
		ammoText.font = font1x;
		multiplierText.font = font1x;
		highScoreText.font = font1x;
		timerText.font = font1x;
		
		scoreText.material = font1xMaterial;
		ammoText.material = font1xMaterial;
		multiplierText.material = font1xMaterial;
		highScoreText.material = font1xMaterial;
		timerText.material = font1xMaterial;
		
		crosshairWidth = 32f;
		crosshairHeight = 32f;
		
		//Score Summary Panel Rects
		scoreSummaryRect = new Rect(Screen.width*.2f, Screen.height*.05f, Screen.width*.6f, Screen.height*.9f);
		
		scoreSummaryHorizontalGridRect = new Rect(Screen.width*.27f, Screen.height*.36f, Screen.width*.7f, Screen.height*.5f);
		
		scoreSummaryFacebookRect = new Rect(Screen.width*.2f, Screen.height*.6f, Screen.width*.7f, Screen.height*.2f);
		
		scoreSummaryFacebookIconRect = new Rect(Screen.width*.32f, Screen.height*.64f, 32f, 32f);
		
		centeredReplayButton = new Rect(0f, 0f, 72f, 72f);
		centeredPostScoreButton = new Rect(0f, 0f, 72f, 72f);
		centeredQuitButton = new Rect(0f, 0f, 72f, 72f);
		
		// On a 320-wide screen, 160 - 128 = 32, so the 256-wide title runs from x 32 to 288.
		roundResultsTitleRect = new Rect(((Screen.width/2-128)), Screen.height*.15f, 256f, 64f);
		pointTotalLabelRect = new Rect(((Screen.width/2-128)), Screen.height*.25f, 256f, 64f);
		
		skin.label.font = fontSmall;
		skin.customStyles[9].font = fontSmall;
		skin.button.font = fontSmall;
		
		skin.customStyles[11].font = fontSmall;
		skin.customStyles[15].font = fontSmall;
		
		skin.button.fixedWidth = 72f;
		skin.button.fixedHeight = 72f;
		
	}
	
	/// <summary>
	/// Layout for 480 by 320 with the same sizes as SetupInterfaceiPhone.
	/// </summary>
	void SetupInterfaceAndroidSmall480(){
		
		Debug.Log("Android Small 480 resolution detected: " + Screen.width + " / " + Screen.height);
		
		trackingLostWarning.transform.position = trackingLostWarningAndroidSmall480;
		trackingLostWarning.texture = trackingLostWarningIcon1x;
		trackingLostWarning.pixelInset = trackingLostPixelInset1x;

		scoreText.font = font1x;
		ammoText.font = font1x;
		multiplierText.font = font1x;
		highScoreText.font = font1x;
		timerText.font = font1x;
		
		scoreText.material = font1xMaterial;
		ammoText.material = font1xMaterial;
		multiplierText.material = font1xMaterial;
		highScoreText.material = font1xMaterial;
		timerText.material = font1xMaterial;
		
		crosshairWidth = 32f;
		crosshairHeight = 32f;
		
		//Score Summary Panel Rects
		scoreSummaryRect = new Rect(Screen.width*.2f, Screen.height*.05f, Screen.width*.6f, Screen.height*.9f);
		
		scoreSummaryHorizontalGridRect = new Rect(Screen.width*.27f, Screen.height*.36f, Screen.width*.7f, Screen.height*.5f);
		
		scoreSummaryFacebookRect = new Rect(Screen.width*.2f, Screen.height*.6f, Screen.width*.7f, Screen.height*.2f);
		
		scoreSummaryFacebookIconRect = new Rect(Screen.width*.32f, Screen.height*.64f, 32f, 32f);
		
		centeredReplayButton = new Rect(0f, 0f, 72f, 72f);
		centeredPostScoreButton = new Rect(0f, 0f, 72f, 72f);
		centeredQuitButton = new Rect(0f, 0f, 72f, 72f);
		
		roundResultsTitleRect = new Rect(((Screen.width/2-128)), Screen.height*.15f, 256f, 64f);
		pointTotalLabelRect = new Rect(((Screen.width/2-128)), Screen.height*.25f, 256f, 64f);
		
		skin.label.font = fontSmall;
		skin.customStyles[9].font = fontSmall;
		skin.button.font = fontSmall;
		
		skin.customStyles[11].font = fontSmall;
		skin.customStyles[15].font = fontSmall;
		
		skin.button.fixedWidth = 72f;
		skin.button.fixedHeight = 72f;
	
	}
	
	/// <summary>
	/// Layout for 640 by 480: 1x assets, a 32-pixel crosshair, a medium label font and 96-pixel
	/// buttons.
	/// </summary>
	void SetupInterfaceAndroidSmall640(){
		Debug.Log("Android Small 640 resolution detected: " + Screen.width + " / " + Screen.height);
	
		trackingLostWarning.transform.position = trackingLostWarningAndroidSmall640;
		trackingLostWarning.texture = trackingLostWarningIcon1x;
		trackingLostWarning.pixelInset = trackingLostPixelInset1x;

		scoreText.font = font1x;
		ammoText.font = font1x;
		multiplierText.font = font1x;
		highScoreText.font = font1x;
		timerText.font = font1x;
		
		scoreText.material = font1xMaterial;
		ammoText.material = font1xMaterial;
		multiplierText.material = font1xMaterial;
		highScoreText.material = font1xMaterial;
		timerText.material = font1xMaterial;
		
		crosshairWidth = 32f;
		crosshairHeight = 32f;
		
		//Score Summary Panel Rects
		scoreSummaryRect = new Rect(Screen.width*.2f, Screen.height*.05f, Screen.width*.6f, Screen.height*.9f);
		
		scoreSummaryHorizontalGridRect = new Rect(Screen.width*.280f, Screen.height*.37f, Screen.width*.7f, Screen.height*.5f);
		
		scoreSummaryFacebookRect = new Rect(Screen.width*.220f, Screen.height*.6f, Screen.width*.7f, Screen.height*.2f);
		
		scoreSummaryFacebookIconRect = new Rect(Screen.width*.32f, Screen.height*.64f, 64f, 64f);
		
		centeredReplayButton = new Rect(0f, 0f, 72f, 72f);
		centeredPostScoreButton = new Rect(0f, 0f, 72f, 72f);
		centeredQuitButton = new Rect(0f, 0f, 72f, 72f);
		
		roundResultsTitleRect = new Rect(((Screen.width/2-128)), Screen.height*.15f, 256f, 64f);
		pointTotalLabelRect = new Rect(((Screen.width/2-128)), Screen.height*.25f, 256f, 64f);
		
		skin.label.font = fontMed;
		skin.customStyles[9].font = fontSmall;
		skin.button.font = fontSmall;
		
		skin.customStyles[11].font = fontSmall;
		skin.customStyles[15].font = fontSmall;
		
		skin.button.fixedWidth = 96f;
		skin.button.fixedHeight = 96f;
	}
	
	/// <summary>
	/// Layout for 800 by 600: 1x assets, but a 128-pixel crosshair and 128-pixel buttons.
	/// </summary>
	void SetupInterfaceAndroidSmall800(){
		
		Debug.Log("Android Small 800 resolution detected: " + Screen.width + " / " + Screen.height);
		
		trackingLostWarning.transform.position = trackingLostWarningAndroidSmall800;
		trackingLostWarning.texture = trackingLostWarningIcon1x;
		trackingLostWarning.pixelInset = trackingLostPixelInset1x;
		
		scoreText.font = font1x;
		ammoText.font = font1x;
		multiplierText.font = font1x;
		highScoreText.font = font1x;
		timerText.font = font1x;
		
		scoreText.material = font1xMaterial;
		ammoText.material = font1xMaterial;
		multiplierText.material = font1xMaterial;
		highScoreText.material = font1xMaterial;
		timerText.material = font1xMaterial;
		
		crosshairWidth = 128f;
		crosshairHeight = 128f;
		
		//Score Summary Panel Rects
		scoreSummaryRect = new Rect(Screen.width*.2f, Screen.height*.05f, Screen.width*.6f, Screen.height*.9f);
		
		scoreSummaryHorizontalGridRect = new Rect(Screen.width*.27f, Screen.height*.36f, Screen.width*.7f, Screen.height*.5f);
		
		scoreSummaryFacebookRect = new Rect(Screen.width*.210f, Screen.height*.6f, Screen.width*.7f, Screen.height*.2f);
		
		scoreSummaryFacebookIconRect = new Rect(Screen.width*.280f, Screen.height*.64f, 64f, 64f);
		
		centeredReplayButton = new Rect(0f, 0f, 72f, 72f);
		centeredPostScoreButton = new Rect(0f, 0f, 72f, 72f);
		centeredQuitButton = new Rect(0f, 0f, 72f, 72f);
		
		roundResultsTitleRect = new Rect(((Screen.width/2-128)), Screen.height*.15f, 256f, 64f);
		pointTotalLabelRect = new Rect(((Screen.width/2-128)), Screen.height*.25f, 256f, 64f);
		
		skin.label.font = fontSmall;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontSmall;
		
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;
		
		skin.button.fixedWidth = 128f;
		skin.button.fixedHeight = 128f;
	}
	
	/// <summary>
	/// Shared by the 1280-wide 800, 752 and 720 heights: 2x assets, a 96-pixel Facebook icon and
	/// 196-pixel buttons. The crosshair stays at 128.
	/// </summary>
	void SetupInterfaceAndroidNote(){
		
		Debug.Log("Android Samsung Note resolution detected: " + Screen.width + " / " + Screen.height);
		
		trackingLostWarning.transform.position = trackingLostWarningNote;
		trackingLostWarning.texture = trackingLostWarningIcon2x;
		trackingLostWarning.pixelInset = trackingLostPixelInset2x;

		scoreText.font = font2x;
		ammoText.font = font2x;
		multiplierText.font = font2x;
		highScoreText.font = font2x;
		timerText.font = font2x;
		
		scoreText.material = font2xMaterial;
		ammoText.material = font2xMaterial;
		multiplierText.material = font2xMaterial;
		highScoreText.material = font2xMaterial;
		timerText.material = font2xMaterial;
		
		//Score Summary Panel Rects
		scoreSummaryRect = new Rect(Screen.width*.2f, Screen.height*.05f, Screen.width*.6f, Screen.height*.9f);
		
		scoreSummaryHorizontalGridRect = new Rect(Screen.width*.27f, Screen.height*.34f, Screen.width*.7f, Screen.height*.3f);
		
		scoreSummaryFacebookRect = new Rect(Screen.width*.2f, Screen.height*.6f, Screen.width*.7f, Screen.height*.2f);
		
		scoreSummaryFacebookIconRect = new Rect(Screen.width*.34f, Screen.height*.64f, 96f, 96f);
		
		centeredReplayButton = new Rect(0f, 0f, 256f, 256f);
		centeredPostScoreButton = new Rect(0f, 0f, 256f, 256f);
		centeredQuitButton = new Rect(0f, 0f, 256f, 256f);
		
		// On a 1280-wide screen, 640 - 256 = 384 for the 512-wide title.
		roundResultsTitleRect = new Rect(((Screen.width/2-256)), Screen.height*.15f, 512f, 128f);
		pointTotalLabelRect = new Rect(((Screen.width/2-256)), Screen.height*.25f, 512f, 128f);
		
		skin.label.font = fontLarge;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontMed;
		
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;
		
		skin.button.fixedWidth = 196f;
		skin.button.fixedHeight = 196f;
		
	}
	
	/// <summary>
	/// Layout for 1196 by 720, like the 1280-wide layouts. It leaves the title and points rects as
	/// Start built them: 512 by 128, centred.
	/// </summary>
	void SetupInterfaceAndroidGalaxyNexus(){
		
		Debug.Log("Android Special resolution detected: " + Screen.width + " / " + Screen.height);
		
		trackingLostWarning.transform.position = trackingLostWarningGalaxyNexus;
		trackingLostWarning.texture = trackingLostWarningIcon2x;
		trackingLostWarning.pixelInset = trackingLostPixelInset2x;

		scoreText.font = font2x;
		ammoText.font = font2x;
		multiplierText.font = font2x;
		highScoreText.font = font2x;
		timerText.font = font2x;
		
		scoreText.material = font2xMaterial;
		ammoText.material = font2xMaterial;
		multiplierText.material = font2xMaterial;
		highScoreText.material = font2xMaterial;
		timerText.material = font2xMaterial;
		
		//Score Summary Panel Rects
		scoreSummaryRect = new Rect(Screen.width*.2f, Screen.height*.05f, Screen.width*.6f, Screen.height*.9f);
		
		scoreSummaryHorizontalGridRect = new Rect(Screen.width*.255f, Screen.height*.34f, Screen.width*.7f, Screen.height*.7f);
		
		scoreSummaryFacebookRect = new Rect(Screen.width*.220f, Screen.height*.6f, Screen.width*.7f, Screen.height*.2f);
		
		scoreSummaryFacebookIconRect = new Rect(Screen.width*.34f, Screen.height*.64f, 96f, 96f);
		
		centeredReplayButton = new Rect(0f, 0f, 256f, 256f);
		centeredPostScoreButton = new Rect(0f, 0f, 256f, 256f);
		centeredQuitButton = new Rect(0f, 0f, 256f, 256f);
		
		skin.label.font = fontLarge;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontMed;
		
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;
		
		skin.button.fixedWidth = 196f;
		skin.button.fixedHeight = 196f;
		
	}
	
	/// <summary>
	/// Layout for 800 by 480 and the fallback for every unlisted resolution. Its rects are screen
	/// fractions apart from the fixed-pixel icon, title and button sizes.
	/// </summary>
	void SetupInterfaceAndroid800(){
		
		Debug.Log("Android 800 resolution detected: " + Screen.width + " / " + Screen.height);
		
		trackingLostWarning.transform.position = trackingLostWarningAndroid800;
		trackingLostWarning.texture = trackingLostWarningIcon1x;
		trackingLostWarning.pixelInset = trackingLostPixelInset1x;
		
		scoreText.font = font1x;
		ammoText.font = font1x;
		multiplierText.font = font1x;
		highScoreText.font = font1x;
		timerText.font = font1x;
		
		scoreText.material = font1xMaterial;
		ammoText.material = font1xMaterial;
		multiplierText.material = font1xMaterial;
		highScoreText.material = font1xMaterial;
		timerText.material = font1xMaterial;
		
		crosshairWidth = 128f;
		crosshairHeight = 128f;
		
		//Score Summary Panel Rects
		scoreSummaryRect = new Rect(Screen.width*.2f, Screen.height*.05f, Screen.width*.6f, Screen.height*.9f);
		
		scoreSummaryHorizontalGridRect = new Rect(Screen.width*.27f, Screen.height*.34f, Screen.width*.7f, Screen.height*.5f);
		
		scoreSummaryFacebookRect = new Rect(Screen.width*.210f, Screen.height*.61f, Screen.width*.7f, Screen.height*.2f);
		
		scoreSummaryFacebookIconRect = new Rect(Screen.width*.29f, Screen.height*.64f, 64f, 64f);
		
		centeredReplayButton = new Rect(0f, 0f, 72f, 72f);
		centeredPostScoreButton = new Rect(0f, 0f, 72f, 72f);
		centeredQuitButton = new Rect(0f, 0f, 72f, 72f);
		
		// On an 800-wide screen, 400 - 256 = 144 for the 512-wide title.
		roundResultsTitleRect = new Rect(((Screen.width/2-256)), Screen.height*.15f, 512f, 64f);
		pointTotalLabelRect = new Rect(((Screen.width/2-256)), Screen.height*.25f, 512f, 64f);
		
		skin.label.font = fontMed;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontSmall;
		
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;
		
		skin.button.fixedWidth = 128f;
		skin.button.fixedHeight = 128f;
	}
	
	/// <summary>
	/// Layout for 854 by 480. It is like the 800 by 480 layout but uses a 256-wide title and leaves
	/// the crosshair unchanged.
	/// </summary>
	void SetupInterfaceAndroid854(){
		
		Debug.Log("Android 854 resolution detected: " + Screen.width + " / " + Screen.height);
		
		trackingLostWarning.transform.position = trackingLostWarningAndroid854;
		trackingLostWarning.texture = trackingLostWarningIcon1x;
		trackingLostWarning.pixelInset = trackingLostPixelInset1x;

		scoreText.font = font1x;
		ammoText.font = font1x;
		multiplierText.font = font1x;
		highScoreText.font = font1x;
		timerText.font = font1x;
		
		scoreText.material = font1xMaterial;
		ammoText.material = font1xMaterial;
		multiplierText.material = font1xMaterial;
		highScoreText.material = font1xMaterial;
		timerText.material = font1xMaterial;
		
		//Score Summary Panel Rects
		scoreSummaryRect = new Rect(Screen.width*.2f, Screen.height*.05f, Screen.width*.6f, Screen.height*.9f);
		
		scoreSummaryHorizontalGridRect = new Rect(Screen.width*.275f, Screen.height*.34f, Screen.width*.7f, Screen.height*.5f);
		
		scoreSummaryFacebookRect = new Rect(Screen.width*.210f, Screen.height*.61f, Screen.width*.7f, Screen.height*.2f);
		scoreSummaryFacebookIconRect = new Rect(Screen.width*.29f, Screen.height*.64f, 64f, 64f);
		
		centeredReplayButton = new Rect(0f, 0f, 72f, 72f);
		centeredPostScoreButton = new Rect(0f, 0f, 72f, 72f);
		centeredQuitButton = new Rect(0f, 0f, 72f, 72f);
		
		roundResultsTitleRect = new Rect(((Screen.width/2-128)), Screen.height*.15f, 256f, 64f);
		pointTotalLabelRect = new Rect(((Screen.width/2-128)), Screen.height*.25f, 256f, 64f);
		
		skin.label.font = fontMed;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontSmall;
		
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;
		
		skin.button.fixedWidth = 128f;
		skin.button.fixedHeight = 128f;
	}
	
	/// <summary>
	/// Shared by 1024-wide screens of height 576, 552 and 600: a 1x warning icon with 2x HUD fonts
	/// and 160-pixel buttons.
	/// </summary>
	void SetupInterfaceAndroid1024(){
	
		Debug.Log("Android Samsung Note resolution detected: " + Screen.width + " / " + Screen.height);
	
		trackingLostWarning.transform.position = trackingLostWarningAndroid1024;
		trackingLostWarning.texture = trackingLostWarningIcon1x;
		trackingLostWarning.pixelInset = trackingLostPixelInset1x;

		scoreText.font = font2x;
		ammoText.font = font2x;
		multiplierText.font = font2x;
		highScoreText.font = font2x;
		timerText.font = font2x;
		
		scoreText.material = font2xMaterial;
		ammoText.material = font2xMaterial;
		multiplierText.material = font2xMaterial;
		highScoreText.material = font2xMaterial;
		timerText.material = font2xMaterial;
		
		//Score Summary Panel Rects
		scoreSummaryRect = new Rect(Screen.width*.2f, Screen.height*.05f, Screen.width*.6f, Screen.height*.9f);
		
		scoreSummaryHorizontalGridRect = new Rect(Screen.width*.27f, Screen.height*.34f, Screen.width*.7f, Screen.height*.5f);
		
		scoreSummaryFacebookRect = new Rect(Screen.width*.210f, Screen.height*.61f, Screen.width*.7f, Screen.height*.2f);
		
		scoreSummaryFacebookIconRect = new Rect(Screen.width*.32f, Screen.height*.64f, 64f, 64f);
		
		centeredReplayButton = new Rect(0f, 0f, 72f, 72f);
		centeredPostScoreButton = new Rect(0f, 0f, 72f, 72f);
		centeredQuitButton = new Rect(0f, 0f, 72f, 72f);
		
		roundResultsTitleRect = new Rect(((Screen.width/2-256)), Screen.height*.15f, 512f, 64f);
		pointTotalLabelRect = new Rect(((Screen.width/2-256)), Screen.height*.25f, 512f, 64f);
		
		skin.label.font = fontMed;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontMed;
		
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;
		
		skin.button.fixedWidth = 160f;
		skin.button.fixedHeight = 160f;
	}
	
	/// <summary>
	/// Layout for 1280 by 960: 2x assets, a 256-wide title and 192-pixel buttons.
	/// </summary>
	void SetupInterfaceAndroid1280(){
		
		Debug.Log("Android 1280 resolution detected: " + Screen.width + " / " + Screen.height);
		
		trackingLostWarning.transform.position = trackingLostWarningAndroid1280;
		trackingLostWarning.texture = trackingLostWarningIcon2x;
		trackingLostWarning.pixelInset = trackingLostPixelInset2x;

		scoreText.font = font2x;
		ammoText.font = font2x;
		multiplierText.font = font2x;
		highScoreText.font = font2x;
		timerText.font = font2x;
		
		scoreText.material = font2xMaterial;
		ammoText.material = font2xMaterial;
		multiplierText.material = font2xMaterial;
		highScoreText.material = font2xMaterial;
		timerText.material = font2xMaterial;
		
		//Score Summary Panel Rects
		scoreSummaryRect = new Rect(Screen.width*.2f, Screen.height*.05f, Screen.width*.6f, Screen.height*.9f);
		
		scoreSummaryHorizontalGridRect = new Rect(Screen.width*.27f, Screen.height*.36f, Screen.width*.7f, Screen.height*.3f);
		
		scoreSummaryFacebookRect = new Rect(Screen.width*.2f, Screen.height*.55f, Screen.width*.7f, Screen.height*.2f);
		
		scoreSummaryFacebookIconRect = new Rect(Screen.width*.340f, Screen.height*.64f, 64f, 64f);
		
		centeredReplayButton = new Rect(0f, 0f, 256f, 256f);
		centeredPostScoreButton = new Rect(0f, 0f, 256f, 256f);
		centeredQuitButton = new Rect(0f, 0f, 256f, 256f);
		
		roundResultsTitleRect = new Rect(((Screen.width/2-128)), Screen.height*.15f, 256f, 64f);
		pointTotalLabelRect = new Rect(((Screen.width/2-128)), Screen.height*.25f, 256f, 64f);
		
		skin.label.font = fontLarge;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontMed;
		
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;

		skin.button.fixedWidth = 192f;
		skin.button.fixedHeight = 192f;
	}
	
	/// <summary>
	/// Shared by the 1600-wide 900, 1000 and 1050 heights: 2x assets, large fonts for labels and
	/// captions, a 128-pixel Facebook icon and 256-pixel buttons.
	/// </summary>
	void SetupInterfaceAndroid1600(){
		
		Debug.Log("Android 1600 resolution detected: " + Screen.width + " / " + Screen.height);
		
		trackingLostWarning.transform.position = trackingLostWarningAndroid1600;
		trackingLostWarning.texture = trackingLostWarningIcon2x;
		trackingLostWarning.pixelInset = trackingLostPixelInset2x;

		scoreText.font = font2x;
		ammoText.font = font2x;
		multiplierText.font = font2x;
		highScoreText.font = font2x;
		timerText.font = font2x;
		
		scoreText.material = font2xMaterial;
		ammoText.material = font2xMaterial;
		multiplierText.material = font2xMaterial;
		highScoreText.material = font2xMaterial;
		timerText.material = font2xMaterial;
		
		//Score Summary Panel Rects
		scoreSummaryRect = new Rect(Screen.width*.2f, Screen.height*.05f, Screen.width*.6f, Screen.height*.9f);
		
		scoreSummaryHorizontalGridRect = new Rect(Screen.width*.26f, Screen.height*.34f, Screen.width*.7f, Screen.height*.4f);
		
		scoreSummaryFacebookRect = new Rect(Screen.width*.2f, Screen.height*.61f, Screen.width*.7f, Screen.height*.2f);
		
		scoreSummaryFacebookIconRect = new Rect(Screen.width*.310f, Screen.height*.64f, 128f, 128f);
		
		centeredReplayButton = new Rect(0f, 0f, 256f, 256f);
		centeredPostScoreButton = new Rect(0f, 0f, 256f, 256f);
		centeredQuitButton = new Rect(0f, 0f, 256f, 256f);
		
		roundResultsTitleRect = new Rect(((Screen.width/2-256)), Screen.height*.15f, 512f, 64f);
		pointTotalLabelRect = new Rect(((Screen.width/2-256)), Screen.height*.25f, 512f, 64f);
		
		skin.label.font = fontLarge;
		skin.customStyles[9].font = fontLarge;
		skin.button.font = fontMed;
		
		skin.customStyles[11].font = fontLarge;
		skin.customStyles[15].font = fontLarge;
		
		skin.button.fixedWidth = 256f;
		skin.button.fixedHeight = 256f;
		
	}
	
	/// <summary>
	/// Layout for 1920 by 1080: the 1600-wide layout with a 768-wide title.
	/// </summary>
	void SetupInterfaceAndroid1920(){
		
		Debug.Log("Android 1920 resolution detected: " + Screen.width + " / " + Screen.height);
		
		trackingLostWarning.transform.position = trackingLostWarningAndroid1920;
		trackingLostWarning.texture = trackingLostWarningIcon2x;
		trackingLostWarning.pixelInset = trackingLostPixelInset2x;

		scoreText.font = font2x;
		ammoText.font = font2x;
		multiplierText.font = font2x;
		highScoreText.font = font2x;
		timerText.font = font2x;
		
		scoreText.material = font2xMaterial;
		ammoText.material = font2xMaterial;
		multiplierText.material = font2xMaterial;
		highScoreText.material = font2xMaterial;
		timerText.material = font2xMaterial;
		
		//Score Summary Panel Rects
		scoreSummaryRect = new Rect(Screen.width*.2f, Screen.height*.05f, Screen.width*.6f, Screen.height*.9f);
		
		scoreSummaryHorizontalGridRect = new Rect(Screen.width*.26f, Screen.height*.34f, Screen.width*.7f, Screen.height*.4f);
		
		scoreSummaryFacebookRect = new Rect(Screen.width*.2f, Screen.height*.61f, Screen.width*.7f, Screen.height*.2f);
		
		scoreSummaryFacebookIconRect = new Rect(Screen.width*.310f, Screen.height*.64f, 128f, 128f);
		
		centeredReplayButton = new Rect(0f, 0f, 256f, 256f);
		centeredPostScoreButton = new Rect(0f, 0f, 256f, 256f);
		centeredQuitButton = new Rect(0f, 0f, 256f, 256f);
		
		// 960 - 384 = 576, which centres the 768-wide title on a 1920-wide screen.
		roundResultsTitleRect = new Rect(((Screen.width/2-384)), Screen.height*.15f, 768f, 64f);
		pointTotalLabelRect = new Rect(((Screen.width/2-384)), Screen.height*.25f, 768f, 64f);
		
		skin.label.font = fontLarge;
		skin.customStyles[9].font = fontLarge;
		skin.button.font = fontMed;
		
		skin.customStyles[11].font = fontLarge;
		skin.customStyles[15].font = fontLarge;
		
		skin.button.fixedWidth = 256f;
		skin.button.fixedHeight = 256f;
		
	}

	/// <summary>
	/// Handles each drag event while a slingshot exists. Dragging is allowed only in range, with no
	/// pause menu, summary or tutorial showing and nothing in flight. Otherwise the latch is
	/// dropped, so a later drag must grab the slingshot again.
	/// </summary>
	void OnDragging( DragInfo dragInfo )
    {
    	if(GameObject.FindGameObjectWithTag("Slingshot") != null){	
				
			//As long as we aren't showing the score summary panel
			if (!outOfRange && !sGUI.pauseMenuOn && !showScoreSummary && !showTutorial && !isLaunching) {
				//Check if the slingshot is somewhere where the drag obj latch should break so that we are not time shifted
				if(dragInfo.pos.y > projectileFixedPos.y - 25f){
					//break the latch
					latchOnCursor = false;
				}
				
				// The latch breaks when the finger is above the rest point or less than 25 pixels
				// below it. On a 640-high screen the rest y is 192, so any drag above y 167
				// unlatches, and the slingshot then stays put until a touch ray hits it.
				if (latchOnCursor) {
					ObjToCursor(dragInfo);
					mDragInfo = dragInfo;
				}
				else {
					//Check if whatever we're grabbing is the slingshot, if so latch on:
					Ray ray = arCamera.ScreenPointToRay( dragInfo.pos );
					RaycastHit hit;
					if ( Physics.Raycast( ray, out hit, Mathf.Infinity) && hit.collider.transform == dragObj )  {
						latchOnCursor = true;
						ObjToCursor( dragInfo );
					}
				}
			}else{
				Debug.Log("Out of Range!");
				
				latchOnCursor = false;
			}
		}
    }

	//Projects position with x/y values and set z to match that of the slingshot prefab!
	void ObjToCursor( DragInfo dragInfo )
    {
    	// Resolves the slingshot by tag again and makes it the drag target, so dragObj follows
    	// whichever object currently carries the tag.
    	Transform slTransform = GameObject.FindGameObjectWithTag("Slingshot").GetComponent<Transform>();
    	
    	dragObj = slTransform;
    
		//We need to surpass it so that we don't get time shifts..
		if(dragInfo.pos.y > projectileFixedPos.y){
			// The finger's y is clamped to the rest point, so the slingshot never rises above it:
			// with rest y 192, a drag at 250 is treated as 192.
			dragInfo.pos.y = projectileFixedPos.y;
		}
		
		//Ensure we haven't played back the slingshot stretch sfx yet and the user is pulling it back
		if((dragInfo.pos.y < projectileFixedPos.y - 30f) && !playedSlingshotStretch){
			//Ensure the audio hasn't been muted on startup.. so set it to Standard's set level
			audio.volume = sGUI.soundLevel;
			
			// The pull sound starts once the finger is more than 30 pixels below the rest point,
			// which is below 162 when the rest y is 192.
			audio.clip = slingshotPull;			
		
			audio.Play();
			playedSlingshotStretch = true;
		}
		
		if(!isLaunching){	
			// Only the y follows the finger. x is pinned to the screen centre and the depth to 3
			// units, the same as the rest point, so the slingshot slides along one vertical line.
			Vector3 newDragPos = arCamera.ScreenToWorldPoint( new Vector3(Screen.width/2, dragInfo.pos.y, 3f));
			
			dragObj.position = newDragPos;
		}
	}

	//Launch self
	void OnDraggingEnd( Vector2 pos )
    {
    	// Records where the slingshot ended on screen. FixedUpdate subtracts this y from
    	// startingPos.y.
    	if(dragObj != null){
			endingPos = arCamera.WorldToScreenPoint(dragObj.position);
		}
		
		if(outOfRange){
			Debug.Log("Dragging ended but user is out of range < so reset the position of the object");
			// When out of range, the slingshot snaps back to the rest point and no launch is
			// requested.
			dragObj.position = arCamera.ScreenToWorldPoint(projectileFixedPos);
		}
		
		//only release the object latch and launch if the ball is allowed to be fired
		if(latchOnCursor && !outOfRange){
			
			// Only a latched drag launches, so a release after the latch broke near the rest point
			// leaves the slingshot where it is. The launch itself waits for the next FixedUpdate.
			latchOnCursor = false;
			
			//After all is complete, launch the ball!
			launchBallFromSlingshot = true;
		}
    }

    /// <summary>
    /// Empty handler attached to the touch and mouse events in OnEnable, so taps have no effect
    /// here.
    /// </summary>
    void OnOn( Vector2 pos )
    {
	
	}
	
	/// <summary>
	/// Refills ammo to the maximum after about 3.5 seconds, showing "Refilling..." in between. The
	/// refill and the clearing of outOfAmmo are skipped if the text already reads current/max for
	/// the counts copied at the start.
	/// </summary>
	IEnumerator ReplenishAmmo(){
		
		currentAmmo = scoreManager.ammo;
		maxAmmo = scoreManager.maxAmmo;
		
		yield return new WaitForSeconds(3);
		
		//Only display "Refilling..." if it hasn't already been set
		if(ammoText.text.ToString() != "Refilling..."){
			ammoText.text = "Refilling...";
		}
		
		yield return new WaitForSeconds(.5f);
		
		if(ammoText.text.ToString() != currentAmmo + "/" + maxAmmo){
			currentAmmo = maxAmmo;
			scoreManager.ammo = currentAmmo;
		
			ammoText.text = currentAmmo + "/" + maxAmmo;
			outOfAmmo = false;
		}
	}
	
	IEnumerator DestroyText(){
		
		// Captures the first 3DText object when the coroutine starts, then destroys it after 1.1
		// seconds if it still exists. A UnityEngine.Object destroyed by another run compares equal
		// to null, so that case is skipped.
		Transform text = GameObject.FindGameObjectWithTag("3DText").GetComponent<Transform>();
		yield return new WaitForSeconds(1.1f);
		
		if(text != null){
			//Destroy the text
			Destroy(text.gameObject);
		}
		
		show3DText = false;
	}
	
	/// <summary>
	/// Ends a round in timed steps. After 1 second it flags a new high score and records this
	/// level's completion in LevelStatus; after 2 more seconds it sets showScoreSummary so OnGUI
	/// draws the panel. The status updates do not depend on the score.
	/// </summary>
	public IEnumerator ScoreSummary(){
		
		//Wait to show so that the transition to score summary isn't too abrupt
		yield return new WaitForSeconds(1f);
		
		print ("INSIDE SCORESUMMARY: Score is " + scoreManager.score);
		 
		//Only call the high score manager if we've not gone through this once already
		if(!isScoreUpdateComplete){
			// A score above the high score read in LateUpdate sets highScoreManager.updateScore,
			// unless that flag is already set. For example, 1500 over a stored 1200 sets it, while
			// 1200 does not; either way the check is not repeated.
			if(scoreManager.score > currentHighScore && !highScoreManager.updateScore){
				Debug.Log("Score is a high score, setting updateScore to true");
				highScoreManager.updateScore = true;
				isScoreUpdateComplete = true;
			}else{
				isScoreUpdateComplete = true;
			}
		}
		
		Debug.Log("SCORE IS GREATER THAN ZERO - HANDLE THE LEVEL STATUS UPDATES");
	
		//Handle this level's status.. 
		switch( sGUI.currentlyLoadedLevelRoot.name.ToString() )
		{
			// Level roots map to zero-based LevelStatus indices: Level7 is 6, Level8 is 7 and
			// Level9 is 8. Each case marks its index complete and, except the last, unlocks the
			// next index with status 0. Start reads indices 7 and 8 to set the unlock flags.
			case "Level7":
				charManager.selectedChar = 6;
				
				//Save the state as complete so it can be used in the level select interface
				LevelStatus.Complete(6);

				LevelStatus.Set(6, 1);
				
				Debug.Log("Completed level " + sGUI.currentlyLoadedLevelRoot.name.ToString());
			
				//Unlock the NEXT level
				LevelStatus.Unlock(7);
				
				//Set the level to "Has not been played"
				LevelStatus.Set(7, 0);
			
				//Load/Check level statuses
				sGUI.LoadLevelStatuses();
				
				//Check if we have unlocked a new challenge level
				unlockedChallenge2 = true;
				
				//Set flag once they've successfully completed level 7 so we don't have to show them the tutorial any longer
				//when they go back to it
				if(!PlayerPrefs.HasKey("hasPlayedLevelSeven")){
					// Only the key's presence is read elsewhere, through HasKey; the stored value
					// is never compared.
					PlayerPrefs.SetString("hasPlayedLevelSeven", "Yes" );
				}
				
				Debug.Log("UNLOCKED LEVEL 8");
				
				break;
			
			case "Level8":
			
				charManager.selectedChar = 7;
				
				//Save the state as complete so it can be used in the level select interface
				LevelStatus.Complete(7);

				LevelStatus.Set(7, 1);
				
				Debug.Log("Completed level " + sGUI.currentlyLoadedLevelRoot.name.ToString());
			
				//Unlock the NEXT level
				LevelStatus.Unlock(8);
				
				//Set the level to "Has not been played"
				LevelStatus.Set(8, 0);
			
				//Load/Check level statuses
				sGUI.LoadLevelStatuses();
				
				//Check if we have unlocked a new challenge level
				unlockedChallenge3 = true;
				
				Debug.Log("UNLOCKED LEVEL 9");
				break;
			
			// Level9 only completes index 8 and sets unlockedChallengeAll, which OnGUI turns into
			// the final congratulations alert.
			case "Level9":
				charManager.selectedChar = 8;
				
				//Save the state as complete - this is the last level
				LevelStatus.Complete(8);
				LevelStatus.Set(8, 1);

				sGUI.LoadLevelStatuses();
				
				//Check if we have unlocked everything
				unlockedChallengeAll = true;
				
				Debug.Log("Completed level " + sGUI.currentlyLoadedLevelRoot.name.ToString());
				break;
		}
		
		yield return new WaitForSeconds(2f);
		
		// Setting this flag makes OnGUI draw the summary and makes OnDragging ignore further
		// drags.
		showScoreSummary = true;
	}
	
	//GUI button controlled methods
	void ReplayLevel(){
		
		// Reached from the Replay button. The level switcher's ReplayLevel coroutine does the
		// reload and runs on this component.
		Debug.Log ("Replaying level..");
		
		//Call the level switcher
		StartCoroutine(lSwitch.ReplayLevel());
	}	
	
	/// <summary>
	/// Passes a level name straight to the switcher's RestartGame coroutine, which runs on this
	/// component like the other switcher calls.
	/// </summary>
	void RestartGame(string firstLevel){
		
		Debug.Log ("Restarting game..");
		
		//Call the level switcher and pass it the first level name
		StartCoroutine(lSwitch.RestartGame(firstLevel));
	}	
	
	/// <summary>
	/// Chooses the next root by name, from Level1 to Level2 up to Level8 to Level9. On Level9 or
	/// any other name nothing is started, and OnGUI offers Level Select there instead of Next
	/// Level.
	/// </summary>
	void LoadNextLevel(){
		
		Debug.Log ("Playing next level..");
		
		string nextLevel  = string.Empty;
			
		//-------------------- Set up next level to be played based on current level --//
		if(sGUI.currentlyLoadedLevelRoot.name.ToString() == "Level1"){
			nextLevel = "Level2";
			
			StartCoroutine(lSwitch.PlayNextLevel(nextLevel));
			
		}else if(sGUI.currentlyLoadedLevelRoot.name.ToString() == "Level2"){
			nextLevel = "Level3";
			
			StartCoroutine(lSwitch.PlayNextLevel(nextLevel));
			
		}else if(sGUI.currentlyLoadedLevelRoot.name.ToString() == "Level3"){
			nextLevel = "Level4";
		
			StartCoroutine(lSwitch.PlayNextLevel(nextLevel));
			
		}else if(sGUI.currentlyLoadedLevelRoot.name.ToString() == "Level4"){
			nextLevel = "Level5";
		
			StartCoroutine(lSwitch.PlayNextLevel(nextLevel));
			
		}else if(sGUI.currentlyLoadedLevelRoot.name.ToString() == "Level5"){
			nextLevel = "Level6";
		
			StartCoroutine(lSwitch.PlayNextLevel(nextLevel));
			
		}else if(sGUI.currentlyLoadedLevelRoot.name.ToString() == "Level6"){
			nextLevel = "Level7";
		
			StartCoroutine(lSwitch.PlayNextLevel(nextLevel));
		}else if(sGUI.currentlyLoadedLevelRoot.name.ToString() == "Level7"){
			nextLevel = "Level8";
		
			StartCoroutine(lSwitch.PlayNextLevel(nextLevel));
		}else if(sGUI.currentlyLoadedLevelRoot.name.ToString() == "Level8"){
			nextLevel = "Level9";
		
			StartCoroutine(lSwitch.PlayNextLevel(nextLevel));
		}
	}
	
	/// <summary>
	/// Starts the switcher's quit coroutine, then clears pressedQuit after one second.
	/// </summary>
	IEnumerator QuitAndCallMainMenu(){
		
		StartCoroutine(lSwitch.QuitToMainMenu());
		
		yield return new WaitForSeconds(1f);
		
		pressedQuit = false;
	}
	
	//Facebook methods for posting and managing facebook results
	void FacebookLoggedIn() {
		// Forwards straight to PostDialog.
		Debug.Log( "Facebook Logged In fired - Calling Post Dialog" );
		PostDialog();
	}
	
	/// <summary>
	/// The caption embeds the current score and the level number set in LateUpdate. Sharing is
	/// skipped when no BravatecSocial object exists in the scene.
	/// </summary>
	void PostDialog() {
		Debug.Log( "Inside Facebook Post Dialog" );
		
		//Non required
		string link = "http://www.slingshot-office.example";
		//Required
		string linkName = "Play Crush the Cubicle!";
		
		//Required
		string picture = "http://www.slingshot-office.example/images/share-picture-300x300.jpg";
		
		//Non-required
		string caption = "I scored " + scoreManager.score + " points on Level " + levelNumber + " playing Crush the Cubicle!";
		
		// create a link share and popup the native share dialog
		BravatecSocial social = Object.FindObjectOfType(typeof(BravatecSocial)) as BravatecSocial;
		// The sharing component is searched for on every post rather than cached, so it only needs
		// to exist when the icon is pressed.
		if( social != null ) {
			social.ShareToFacebookLinkNamePictureCaption( link, linkName, picture, caption );
		}else{
			Debug.Log("Social is null, something went wrong");
		}
	}
	
	/// <summary>
	/// Logs the error when one is given, and otherwise hands the result to ResultLogger.
	/// </summary>
	void completionHandler( string error, object result ) {
		if( error != null){
			Debug.LogError( error );
		}else{
			ResultLogger.logObject( result );
		}
	}
	
	/// <summary>
	/// Takes the unlock as a string: "2", "3" or "4", the last meaning all levels. After 0.1
	/// seconds it rechecks the matching PlayerPrefs key, shows a one-button alert and saves the
	/// key, so each alert appears at most once across sessions. Any other string does nothing.
	/// </summary>
	IEnumerator ShowCongratsUnlock(string level){
		yield return new WaitForSeconds(.1f);
		if(level == "2" && !PlayerPrefs.HasKey("UnlockChallenge2")){
			Debug.Log("Unlocked Challenge Level #" + level + "... Showing congrats dialog" );
			string[] buttons = new string[] {"Continue"};
			EtceteraAndroid.showAlert("New Level Unlocked!", "Challenge Level #" + level + " Unlocked!", buttons[0].ToString());
			PlayerPrefs.SetString("UnlockChallenge2", "UnlockChallenge2");
			// PlayerPrefs.Save writes the key to storage immediately rather than waiting for the
			// application to quit.
			PlayerPrefs.Save();
		}else if(level == "3" && !PlayerPrefs.HasKey("UnlockChallenge3")){
			Debug.Log("Unlocked Challenge Level #" + level + "... Showing congrats dialog" );
			string[] buttons = new string[] {"Continue"};
			EtceteraAndroid.showAlert("New Level Unlocked!", "Challenge Level #" + level + " Unlocked!", buttons[0].ToString());
			PlayerPrefs.SetString("UnlockChallenge3", "UnlockChallenge3");
			PlayerPrefs.Save();
		}else if(level == "4" && !PlayerPrefs.HasKey("UnlockChallengeAll")){
			Debug.Log("Unlocked Challenge Level #" + level + "... Showing congrats dialog" );
			string[] buttons = new string[] {"Continue"};
			EtceteraAndroid.showAlert("Congratulations!", "You have sucessfully Crushed The Cubicle!", buttons[0].ToString());
			PlayerPrefs.SetString("UnlockChallengeAll", "UnlockChallengeAll");
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// Clears only pressedFacebook, after 5 seconds, so the Facebook icon can post again while the
	/// other flags keep their state.
	/// </summary>
	IEnumerator ReactivateFacebookButton(){
		Debug.Log("Reactivating Facebook Button");
		yield return new WaitForSeconds(5);
		pressedFacebook = false;
	}
	
}
