/*
 * Runs one round of an augmented-reality slingshot game. It sizes the interface for the screen,
 * keeps a ball parented to the AR camera at a fixed screen point, lets the player drag it down and
 * release it, and launches it with force that grows with the pull. Start finds the scene objects
 * by tag or name and picks a layout by exact resolution, and the first LateUpdate reads
 * StandardGUI.instance into sGUI and loads the level's high score, which OnGUI and the drag
 * handlers then use. The drag handlers set latchOnCursor and launchBallFromSlingshot, and
 * FixedUpdate consumes the launch flag to reparent the ball to the image target and push it.
 * Update respawns a ball when none is tagged Slingshot, keeps the player inside a distance band,
 * and starts ScoreSummary when ammo runs out; ScoreSummary records completion and unlocks in
 * LevelStatus before OnGUI shows the result buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Needs an AudioSource on the same object for the pull and release sounds. It also needs tagged
/// scene objects ScoreKeeper, ImageTarget, Ammo, Score, Multiplier, TrackingLostWarning and
/// ARCamera, plus objects named CharacterManager, HighScoreManager, HighScore and LevelSwitcher.
/// Start dereferences each lookup at once, so a missing one throws a NullReferenceException there.
/// </summary>
public class MasterGameController : MonoBehaviour {
	
	//Image Target Children (scripts MUST be attached to 'ARCamera' as child of 'ImageTarget')
	private Transform projectileTransform;
	
	//Drag/Touch/Input Information
	private Transform dragObj;
	/// <summary>
	/// Set in Start. ScoreSummary writes selectedChar on it using the level number minus one, so
	/// Level1 gives 0 and Level6 gives 5.
	/// </summary>
	private CharacterManager charManager;
	/// <summary>
	/// Rigidbody of the current ball. Gravity is off while the ball hangs at the camera and is
	/// switched on in FixedUpdate at launch.
	/// </summary>
	private Rigidbody body;
	private Vector3 spawnPoint;
	/// <summary>
	/// Straight-line world distance between the ball and the image target. Update recomputes it
	/// each frame and compares it against minPlayableDistance and maxPlayableDistance.
	/// </summary>
	private float deltaDistance;
	
	//Input Booleans
	private bool latchOnCursor = true;
	/// <summary>
	/// Raised by OnDraggingEnd on a valid release and cleared by FixedUpdate once the force is
	/// applied, so one release gives one launch in the next physics step.
	/// </summary>
	private bool launchBallFromSlingshot = false;
	/// <summary>
	/// Set in Update once scoreManager.ammo falls to zero or below. While it is true, no new ball
	/// is spawned and the round summary is started.
	/// </summary>
	private bool outOfAmmo = false;
	private bool show3DText = false; //Determines if the +/- text over the image target should show or not
	private bool outOfRange = false; //Determines if the player is allowed to play based on how far they are from the image target
	/// <summary>
	/// Guards the out-of-ammo branch in Update, so ScoreSummary is started from there once rather
	/// than on every frame.
	/// </summary>
	private bool isScoreSummaryVisible;
	/// <summary>
	/// Set by ScoreSummary after it raises highScoreManager.updateScore, so the high-score request
	/// is made once per round.
	/// </summary>
	private bool isScoreUpdateComplete;	
	/// <summary>
	/// False until the first LateUpdate has read the loaded level root. After that, LateUpdate
	/// skips the level lookup.
	/// </summary>
	private bool checkedLoadedLevelRoot = false;
	/// <summary>
	/// Stops OnGUI from starting ShowCongratsUnlock again on later frames of the summary.
	/// </summary>
	private bool showCongratsUnlock7 = false;
	/// <summary>
	/// True while the ball is parented to ImageTarget, which means it has been launched. OnDragging
	/// and ObjToCursor ignore drags in that state.
	/// </summary>
	private bool isLaunching = false;
	/// <summary>
	/// Set in Start when the screen is 2048 pixels wide. FixedUpdate then halves the pull distance
	/// before turning it into force.
	/// </summary>
	private bool modifyPullbackStrength = false;
	
	//Drag event handler access
	private DragInfo mDragInfo = null;
	
	private string currLoadedLevel;
	
	//Public Scoreboards
	public HighScoreManager highScoreManager;
	
	public bool showTutorial = true; //Determines if tutorial screens should show at startup
	
	//Public Variables
	public bool showScoreSummary = false; //Booleant to determine if the round summary should show in GUI after they launch their 5 balls
	/// <summary>
	/// Start overwrites this with the handler found on the ImageTarget object. Its showFound flag
	/// drives the tracking warning in Update and the centering prompt in OnGUI.
	/// </summary>
	public DefaultTrackableEventHandler h; //Used to determine if a controller is available
	public Camera arCamera; //Display camera for the AR
	public Transform slingshot;
	/// <summary>
	/// Start overwrites this with the object tagged ImageTarget, and Update measures the ball's
	/// distance to it.
	/// </summary>
	public Transform imageTarget; //Used throughout the entire game to determine last known position of the image target - enables users to keep playing during "tracking lost" state 
	public Transform projectileObject;
	public Texture2D statsBG; //3x background
	public Texture2D trackingLostWarningIcon1x;
	public Texture2D trackingLostWarningIcon2x;
	public Texture2D crosshair;
	/// <summary>
	/// Start sets this to the middle 60% of the screen with a 20% margin on each side. On 1280x800
	/// that is (256, 160, 768, 480).
	/// </summary>
	public Rect trackingFrameRect; //Used to display the tracking red square
	public Rect trackingLostPixelInset1x;
	public Rect trackingLostPixelInset2x;
	public Rect centeredReplayButton;
	public Rect centeredPostScoreButton;
	public Rect centeredQuitButton;
	public Rect scoreSummaryRect;
	public Rect scoreSummaryHorizontalGridRect;
	public Rect scoreSummaryFacebookRect;
	public Rect scoreSummaryFacebookIconRect;
	public Rect roundResultsTitleRect;
	public Rect pointTotalLabelRect;
	public Rect tutorialHorizontalGridRect;
	public Rect tutorialOneRect;
	public Rect tutorialTwoRect;
	public Rect tutorialHorizontalGridRect2;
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
	/// <summary>
	/// Start sets the crosshair to 128 by 128, and some resolution layouts shrink it to 32. The
	/// size is read once, at the end of Start, to build crosshairPos.
	/// </summary>
	public float crosshairWidth;
	public float crosshairHeight;
	public float yDragPos;
	public float lockPos;
	public float trackingIndicatorWidth;
	public float trackingIndicatorHeight;
	/// <summary>
	/// Together with maxPlayableDistance, this sets the band of ball-to-image-target distance
	/// inside which the ball is shown and can be dragged.
	/// </summary>
	public float minPlayableDistance = 3.0f;
	public float maxPlayableDistance = 13.0f;
	public bool tracking;
	public bool playedSlingshotStretch = false;
	public bool playedSlingshotWhoosh = false;
	/// <summary>
	/// Set in Start when LevelStatus index 6 is not -1, or set by ScoreSummary when it unlocks the
	/// challenge level. OnGUI uses it to start the congratulations dialog.
	/// </summary>
	public bool unlockedLevel7 = false;
	public bool hideTutorialForever = false;
	/// <summary>
	/// Makes the unlock logic in ScoreSummary run once; each of the Level1 to Level6 cases sets it.
	/// </summary>
	public bool checkedUnlockStatus = false;
	public bool permissionsValid = false;
	/// <summary>
	/// The five pressed flags work as one lock. Pressing any summary button sets all five, so a
	/// second tap cannot start another action, and the alert's Cancel clears them again.
	/// </summary>
	public bool pressedReplay = false;
	public bool pressedNextLevel = false;
	public bool pressedLevelSelect = false;
	public bool pressedQuit = false;
	public bool pressedFacebook = false;
	/// <summary>
	/// Copy of scoreManager.ammo. Update refreshes it each frame, and FixedUpdate decrements it at
	/// launch and writes it back.
	/// </summary>
	public int currentAmmo;
	public int maxAmmo;
	/// <summary>
	/// High score of the loaded level, chosen by LateUpdate. ScoreSummary compares the round score
	/// against it.
	/// </summary>
	public int currentHighScore;
	/// <summary>
	/// Set by LateUpdate to 1 through 9 for Level1 through Level9, and used in the share message.
	/// </summary>
	public int levelNumber;
	public GUISkin skin;
	public GUITexture trackingLostWarning;
	public GUIText ammoText;
	public GUIText lastSpeed;
	public GUIText highScoreText;
	public GUIText scoreText;
	public GUIText multiplierText;
	public Vector3 screenPos;
	public Vector3 worldPos;
	public Vector3 arc;
	public Vector3 arc2;
	public Vector3 newArc;
	public Vector3 newArc2;
	/// <summary>
	/// Screen positions of the ball at rest and at release. FixedUpdate turns the difference in
	/// their y values into launch force.
	/// </summary>
	public Vector3 startingPos;
	public Vector3 endingPos;
	/// <summary>
	/// Screen-space rest point of the ball. x is mid-screen, y is 30% of the height (25% when the
	/// width is 2048 or 1024), and z = 3 is the distance from the camera passed to
	/// ScreenToWorldPoint.
	/// </summary>
	public Vector3 projectileFixedPos;
	/// <summary>
	/// Viewport positions for the tracking-lost icon, one per resolution group. Each layout method
	/// copies one of them into trackingLostWarning.transform.position.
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
	public ScoreManager scoreManager;
	public StandardGUI sGUI;
	public LevelSwitcher lSwitch; 
	public LayerMask newCameraCullingMask; //Culling mask recalculated for the ar camera that will block out bg and cube
	
	//Parallax BG Layers
	private GameObject bgCamLayerParent; //Parent of bg camera layers - convenience for positioning them all right off the bat in case we refactor the bgCamera in the prefab
	
	/// <summary>
	/// Screen rectangle of the crosshair, centred on the screen. It is built at the end of Start,
	/// after the resolution layout has chosen the crosshair size.
	/// </summary>
	private Rect crosshairPos;				
	
	//Audio
	public AudioClip slingshotPull;
	/// <summary>
	/// Played by FixedUpdate when a ball is launched.
	/// </summary>
	public AudioClip slingshotWhoosh;

	// Use this for initialization
	void Start() {
		// Releases assets that nothing references any more, before the lookups below run.
		Resources.UnloadUnusedAssets();
		Debug.Log ("START FUNCTION OF MASTERGAMECONTROLLER");
		Debug.Log ("SETTING UP USER INTERFACE");
		
		// Each lookup below dereferences its result straight away, so a missing tag or object name
		// throws here and ends Start.
		scoreManager = GameObject.FindGameObjectWithTag ("ScoreKeeper").GetComponent<ScoreManager>();
		charManager = GameObject.Find ("CharacterManager").GetComponent<CharacterManager>();
		isScoreSummaryVisible = false;

		imageTarget = GameObject.FindGameObjectWithTag ("ImageTarget").GetComponent<Transform>();
		// FixedUpdate writes ammo back to the ScoreManager, so the counts are read from there. The
		// label shows current over max, for example 3/5 with three of five left.
		currentAmmo = scoreManager.ammo;
		maxAmmo = scoreManager.maxAmmo;
		ammoText = GameObject.FindGameObjectWithTag ("Ammo").GetComponent<GUIText>();
		scoreText = GameObject.FindGameObjectWithTag ("Score").GetComponent<GUIText>();
		multiplierText = GameObject.FindGameObjectWithTag ("Multiplier").GetComponent<GUIText>();
		ammoText.text = string.Format("{0}/{1}", currentAmmo, maxAmmo);
		
		// High-score manager and label. LateUpdate fills the label once it knows which level is
		// loaded.
		highScoreManager = GameObject.Find("HighScoreManager").GetComponent<HighScoreManager>();
		highScoreText = GameObject.Find ("HighScore").GetComponent<GUIText>();

		// Replaces the inspector value with the handler on the image target itself. Update and
		// OnGUI read its showFound flag.
		h = imageTarget.GetComponent<DefaultTrackableEventHandler>();
		
		// Any value at index 6 (Level7) other than -1 counts as the challenge level being unlocked.
		if (LevelStatus.Get (6) != -1)
		{
			unlockedLevel7 = true;
		}
		
		//Crosshair rectangle
		crosshairWidth = 128.0f;
		// Default crosshair size; the resolution layouts below may shrink it to 32.
		crosshairHeight = 128.0f;
		
		trackingLostWarning = GameObject.FindGameObjectWithTag("TrackingLostWarning").GetComponent<GUITexture>();
		// Hidden until Update decides that tracking is lost or the ball is out of range.
		trackingLostWarning.enabled = false;	
		
		// Icon pixel sizes for the 1x and 2x warning textures, picked by the resolution layouts.
		trackingLostPixelInset1x = new Rect(0, 0, 64, 64);
		trackingLostPixelInset2x = new Rect(0, 0, 128, 128);
		// Positions are viewport fractions, from 0 to 1 across and up the screen. Each layout
		// method picks one for its resolution.
		trackingLostWarningPos1x = new Vector3(0.916f, 0.75f, 0.0f);
		trackingLostWarningPos2x = new Vector3(0.89f, 0.65f, 0.0f);
		trackingLostWarningiPad = new Vector3(0.873f, 0.7f, 0.0f);
		trackingLostWarningiPad3 = new Vector3(0.935f, 0.83f, 0.0f);
		trackingLostWarningiPhoneRetina = new Vector3(0.865f, 0.65f, 0.0f);
		trackingLostWarningiPhone5 = new Vector3(0.885f, 0.65f, 0.0f);
		trackingLostWarningGalaxyNexus = new Vector3(0.89f, 0.68f, 0.0f);
		trackingLostWarningNote = new Vector3(0.896f, 0.7f, 0.0f);
		trackingLostWarningAndroidSmall320 = new Vector3(0.86f, 0.63f, 0.0f);
		trackingLostWarningAndroidSmall480 = new Vector3(0.86f, 0.63f, 0.0f);
		trackingLostWarningAndroidSmall640 = new Vector3(0.895f, 0.75f, 0.0f);
		trackingLostWarningAndroidSmall800 = new Vector3(0.916f, 0.81f, 0.0f);
		trackingLostWarningAndroid800 = new Vector3(0.916f, 0.76f, 0.0f);
		trackingLostWarningAndroid854 = new Vector3(0.92f, 0.75f, 0.0f);
		trackingLostWarningAndroid1024 = new Vector3(0.935f, 0.8f, 0.0f);
		trackingLostWarningAndroid1280 = new Vector3(0.898f, 0.75f, 0.0f);
		trackingLostWarningAndroid1600 = new Vector3(0.916f, 0.75f, 0.0f);
		trackingLostWarningAndroid1920 = new Vector3(0.93f, 0.75f, 0.0f);
		
		// The rectangles below are fractions of the screen so they scale with it. The resolution
		// layouts overwrite most of them, and any they leave alone keep these values.
		trackingFrameRect = new Rect(((float)Screen.width * 0.2f), ((float)Screen.height * 0.2f), ((float)Screen.width * 0.6f), ((float)Screen.height * 0.6f));
		scoreSummaryRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.05f), (Screen.width * 0.6f), (Screen.height * 0.9f));
		scoreSummaryHorizontalGridRect = new Rect((Screen.width * 0.255f), (Screen.height * 0.4f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.6f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookIconRect = new Rect((Screen.width * 0.32f), (Screen.height * 0.64f), 64.0f, 64.0f);
		tutorialHorizontalGridRect = new Rect((Screen.width * 0.265f), (Screen.height * 0.26f), (Screen.width * 0.7f), (Screen.height * 0.3f));
		tutorialOneRect = new Rect((Screen.width * 0.44f), (Screen.height * 0.23f), (Screen.width * 0.7f), (Screen.height * 0.3f));
		tutorialTwoRect = new Rect((Screen.width * 0.29f), (Screen.height * 0.51f), (Screen.width * 0.4f), (Screen.height * 0.3f));
		tutorialHorizontalGridRect2 = new Rect((Screen.width * 0.58f), (Screen.height * 0.51f), (Screen.width * 0.7f), (Screen.height * 0.3f));
		// A 512-wide label centred horizontally. On a 1024-wide screen, x is 512 - 256 = 256.
		roundResultsTitleRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.15f), 512, 128);
		pointTotalLabelRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.25f), 512, 128);
		// The level switcher runs the replay, next-level, level-select and quit transitions as
		// coroutines.
		lSwitch = GameObject.Find ("LevelSwitcher").GetComponent<LevelSwitcher>();
		
		arCamera = GameObject.FindGameObjectWithTag ("ARCamera").GetComponent<Camera>();
		arCamera.cullingMask = newCameraCullingMask;
		
		// Default rest point. The switch below repeats it for most widths and lowers it for two
		// tablet widths.
		projectileFixedPos = new Vector3((Screen.width * 0.5f), (Screen.height * 0.3f), 3.0f);
		
		// Chooses by width only. Width 2048 gives (1024, 384, 3) on a 2048x1536 screen and also
		// halves the launch force. Width 1024 puts y at 25% of any height. Other widths keep 30%,
		// for example (480, 192, 3) at 960x640.
		switch(Screen.width) {
		case 2048:
			Debug.Log ("IPAD3 DETECTED, ADJUSTING FIXEDPOS");
			projectileFixedPos = new Vector3((Screen.width * 0.5f), (Screen.height * 0.25f), 3.0f);
			Debug.Log ("Projectile FixedPos at first instance: " + projectileFixedPos);
			modifyPullbackStrength = true;
			break;
		case 1024:
			Debug.Log ("IPAD2 DETECTED, ADJUSTING FIXEDPOS");
			projectileFixedPos = new Vector3((Screen.width * 0.5f), (Screen.height * 0.25f), 3.0f);
			Debug.Log ("Projectile FixedPos at first instance: " + projectileFixedPos);
			break;
		default:
			Debug.Log ("NON IPAD DETECTED, KEEPING ORIGINAL FIXEDPOS");
			projectileFixedPos = new Vector3((Screen.width * 0.5f), (Screen.height * 0.3f), 3.0f);
			Debug.Log ("Projectile FixedPos at first instance: " + projectileFixedPos);
			break;
		}
		
		// Reset here; LateUpdate later overrides it from sGUI.toggle1.
		showTutorial = true;
					
		// An exact width and height match selects a layout, and the first match in the chain wins.
		// A resolution not listed falls through to the 800x480 layout.
		if (Screen.width == 480 && Screen.height == 320) { //iPhone
			Debug.Log("iPhone resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceiPhone();
		} else if (Screen.width == 960 && Screen.height == 640) { //iPhone Retina
			Debug.Log("iPhone Retina detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceiPhoneRetina();
		} else if (Screen.width == 1136 && Screen.height == 640) { //iPhone Retina
			Debug.Log("iPhone 5 Resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceiPhone5();
		} else if (Screen.width == 1024 && Screen.height == 768) { //iPad
			Debug.Log("iPad Resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceiPad();
		} else if (Screen.width == 2048 && Screen.height == 1536) { //iPad	
			Debug.Log("iPad3 Resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceiPad3();
		} else if (Screen.width == 320 && Screen.height == 240) {
			Debug.Log("Android Small resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceAndroidSmall320();
		} else if (Screen.width == 480 && Screen.height == 320) {
			Debug.Log("Android Small resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceAndroidSmall480();
		} else if (Screen.width == 640 && Screen.height == 480) {
			SetupInterfaceAndroidSmall640();
		} else if (Screen.width == 800 && Screen.height == 600) {
			Debug.Log("Android Small resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceAndroidSmall800();
		} else if (Screen.width == 1280 && Screen.height == 960) {
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceAndroid1280();
		} else if (Screen.width == 1280 && Screen.height == 800) { //Samsumg Galaxy Note confirmed
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceAndroidNote();
		} else if (Screen.width == 1280 && Screen.height == 752) { //Samsumg Galaxy Note confirmed
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceAndroidNote();
		} else if (Screen.width == 1196 && Screen.height == 720) { //Samsung Galaxy Nexus confirmed
			Debug.Log("Samsung Galaxy Nexus resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceAndroidGalaxyNexus();
		} else if (Screen.width == 800 && Screen.height == 480) {
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceAndroid800();
		} else if (Screen.width == 854 && Screen.height == 480) {
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceAndroid854();	
		} else if (Screen.width == 1024 && Screen.height == 576) {
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceAndroid1024();
		} else if (Screen.width == 1024 && Screen.height == 552) {
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceAndroid1024();	
		} else if (Screen.width == 1024 && Screen.height == 600) {
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceAndroid1024();
		} else if (Screen.width == 1280 && Screen.height == 720) {
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceAndroidNote();
		} else if (Screen.width == 1600 && Screen.height == 900) {
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceAndroid1600();
		} else if (Screen.width == 1600 && Screen.height == 1000) {
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceAndroid1600();		
		} else if (Screen.width == 1600 && Screen.height == 1050) {
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceAndroid1600();				
		} else if (Screen.width == 1920 && Screen.height == 1080) {
			Debug.Log("Android resolution detected: " + Screen.width + " / " + Screen.height);
			SetupInterfaceAndroid1920();
		} else {
			Debug.Log("No preset resolution detected: " + Screen.width + " / " + Screen.height);		
			SetupInterfaceAndroid800();
		}
		// Halves the screen size with integer division, then subtracts half the crosshair. At
		// 480x320 with a 32-pixel crosshair, this gives (224, 144, 32, 32).
		crosshairPos = new Rect((Screen.width / 2) - (crosshairWidth / 2.0f),(Screen.height / 2) - (crosshairHeight / 2.0f), crosshairWidth, crosshairHeight);
	}
	
	/// <summary>
	/// Hooks gesture and native-alert events while the component is enabled. OnDisable removes the
	/// same handlers, so a disabled or destroyed controller is not called back.
	/// </summary>
	void OnEnable() {     
		// Touch and mouse events go to OnOn, which does nothing. The dragging and drag-end events
		// drive the slingshot.
		Gesture.onTouchE     += OnOn;     
		Gesture.onMouse1E += OnOn;          	
		Gesture.onDraggingE  += OnDragging;     
		Gesture.onDraggingEndE  += OnDraggingEnd;     

		EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClicked;
		EtceteraAndroidManager.promptCancelledEvent += promptCancelled;
	}	
	
	void OnDisable()
	{
		Gesture.onTouchE     -= OnOn;     
		Gesture.onMouse1E -= OnOn;         	
		Gesture.onDraggingE  -= OnDragging;     					
		Gesture.onDraggingEndE  -= OnDraggingEnd; 

		EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClicked;
		EtceteraAndroidManager.promptCancelledEvent -= promptCancelled;
		Debug.Log ("Unloading Unused Assets");
		// Releases unreferenced assets as the controller is disabled.
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Receives the text of a native alert button. Any text other than Exit, Quit and Cancel is
	/// only logged.
	/// </summary>
	void alertButtonClicked( string text )
	{
		Debug.Log( "alert button clicked: " + text );		
		// Exit locks every summary button, hides the summary and marks the player as out of range,
		// which also blocks dragging, before switching to level select.
		if (text == "Exit")
		{
			pressedLevelSelect = true;
			pressedReplay = true;
			pressedNextLevel = true;
			pressedFacebook = true;
			pressedQuit = true;
			showScoreSummary = false;	
			outOfRange = true;
			StartCoroutine(lSwitch.ShowLevelSelect());
		} else if (text == "Quit")
		{
			// Quit is the answer to the confirmation raised by the summary's Quit button.
			StartCoroutine(lSwitch.QuitToMainMenu());
		} else if (text == "Cancel")
		{
			// Cancel unlocks the summary buttons that the Quit button locked, so the player can
			// choose again.
			pressedLevelSelect = false;
			pressedReplay = false;
			pressedNextLevel = false;
			pressedFacebook = false;
			pressedQuit = false;
		}
	}
	
	void promptCancelled()
	{
		// Only logs; nothing else here reacts to a cancelled prompt.
		Debug.Log( "promptCancelled" );
	}
	
	/// <summary>
	/// Per-frame game state, in this order: distance check, tracking warning, ball spawning and
	/// launch state, ammo exhaustion, and removal of floating score text. Several steps look up the
	/// Slingshot tag again, so each decision reflects whichever ball exists this frame.
	/// </summary>
	void Update()
	{	
		
		//Camera Restraint / Playable Area *****************
		if (GameObject.FindGameObjectWithTag("Slingshot") != null && outOfAmmo == false) {
			
			// A ball exists and ammo remains. isLaunching is cleared here and set again by the
			// parent checks further down.
			isLaunching = false;
			
			Transform slingshotTransform = GameObject.FindGameObjectWithTag("Slingshot").GetComponent<Transform>();
			float distanceToImageTarget = Mathf.Abs (Mathf.CeilToInt(slingshotTransform.position.z));
			
			deltaDistance = Vector3.Distance(slingshotTransform.transform.position, imageTarget.transform.position);
			
			// The hide checks apply only while the ball still hangs from the camera, so a launched
			// ball can fly outside the band. Example: with a maximum of 13, a distance of 14.2
			// hides the ball, disables its collider and sets outOfRange.
			if (deltaDistance > maxPlayableDistance && slingshotTransform.parent.name == arCamera.transform.name.ToString())
			{
				Debug.Log ("Out of Range - Exceeded maximum allowed distance from image target: " + deltaDistance);
				slingshotTransform.renderer.enabled = false;
				slingshotTransform.collider.enabled = false;
				outOfRange = true;
				
			} else if (deltaDistance < minPlayableDistance && slingshotTransform.parent.name == arCamera.transform.name.ToString())
			{	
				Debug.Log ("Out of Range - Exceeded minimum allowed distance from image target: " + deltaDistance);
				slingshotTransform.renderer.enabled = false;
				slingshotTransform.collider.enabled = false;
				outOfRange = true;
				
			}  else if (slingshotTransform.renderer.enabled == false && deltaDistance < maxPlayableDistance) {
				
				// The restore branch tests only the upper bound. A ball that is still closer than
				// minPlayableDistance while parented to the camera is caught by the branch above
				// first and stays hidden. With the defaults, 2.5 stays hidden and 5 is restored.
				Debug.Log ("In range - Renderer restored: " + deltaDistance);
				slingshotTransform.renderer.enabled = true;
				slingshotTransform.collider.enabled = true;
				outOfRange = false;
				
			}
		}
		
		// The warning shows whenever the tracker reports not found, and also while tracked but out
		// of range. It is hidden only when tracked and in range.
		if (h != null) {
			if (h.showFound == true)
			{	
				if (outOfRange == false)
				{	
					trackingLostWarning.enabled = false;	
				} else {	
					trackingLostWarning.enabled = true;		
				}
			} else {
			trackingLostWarning.enabled = true;	
			}
		}
		
		
		
		
		// With no ball and ammo left, spawns one at the rest point, 3 units in front of the camera
		// and rotated by the camera's local rotation. It is parented to ARCamera so it moves with
		// the device.
		if (GameObject.FindGameObjectWithTag("Slingshot") == null && outOfAmmo == false) //If there is no slingshot, spawn a new one somewhere
		{	
		
			isLaunching = false;
			
			Quaternion pSpawnCrotation = arCamera.transform.localRotation;
			
			Debug.Log ("NOT FIRST SPAWN");				
			Debug.Log ("FixedPos before instantiation BEFORE: " + projectileFixedPos);	
			Transform newSlingshot = (Transform)Instantiate(slingshot,arCamera.ScreenToWorldPoint(projectileFixedPos),pSpawnCrotation);																				
			Debug.Log ("Projectile local Position AFTER: " + newSlingshot.localPosition);
			Debug.Log ("Projectile global Position AFTER: " + newSlingshot.position);
			Debug.Log ("FixedPos AFTER instantiation AFTER: " + projectileFixedPos);
			
			// The spawned ball's screen position becomes the start of the pull that is measured at
			// release.
			startingPos = arCamera.WorldToScreenPoint(newSlingshot.position);			
			dragObj = newSlingshot;	
			newSlingshot.parent = GameObject.Find ("ARCamera").transform;
			
			body = newSlingshot.gameObject.GetComponent<Rigidbody>();
			// Gravity stays off until launch so the ball hangs at the rest point.
			body.useGravity = false;			
			
		} else if (GameObject.FindGameObjectWithTag("Slingshot") != null && GameObject.FindGameObjectWithTag("Slingshot").transform.parent.name.ToString() == "ARCamera") {
			
			// The ball is still on the camera, so it has not been launched and dragging is
			// allowed.
			isLaunching = false;
			
			Transform slingshotTransform = GameObject.FindGameObjectWithTag("Slingshot").GetComponent<Transform>();
			float rZValue = slingshotTransform.rotation.z;
			rZValue = arCamera.transform.rotation.z;
			
		} else if (GameObject.FindGameObjectWithTag("Slingshot") != null && GameObject.FindGameObjectWithTag("Slingshot").transform.parent.name.ToString() == "ImageTarget") {
			// A ball parented to ImageTarget has been launched, and drags are ignored until a new
			// ball appears.
			isLaunching = true;
			
		} else if (GameObject.FindGameObjectWithTag("Slingshot") == null && outOfAmmo == true) {
			// No ball and no ammo, so the round summary is started.
			StartCoroutine("ScoreSummary");
		}
		
		
		// Re-read each frame so that changes made to the ScoreManager are picked up. A value of
		// zero or less marks the round as out of ammo.
		currentAmmo = scoreManager.ammo; //Establish current ammo so we can compare the next frame to force refill
		
		
		if (outOfAmmo == false && currentAmmo <= 0)
		{
			outOfAmmo = true;
		}	
		
		
		//Ammo Refill Control
		if (outOfAmmo == true && isScoreSummaryVisible == false)
		{
			// Runs once per round because isScoreSummaryVisible is set right after. It replaces
			// the ammo label and starts ScoreSummary.
			Debug.Log ("Out of ammo!");				
			ammoText.text = "Out of Ammo!";
			StartCoroutine("ScoreSummary");			
			isScoreSummaryVisible = true;
		}
		
		
		// While any object tagged 3DText exists, DestroyText is started; it removes that object
		// after 1.1 seconds.
		if (GameObject.FindGameObjectWithTag("3DText") != null)
		{
			show3DText = true;
			StartCoroutine("DestroyText");
		}
		
	}
	
	/// <summary>
	/// Launch step. It runs in the physics loop so force and torque act on the Rigidbody there, and
	/// it fires once per release because launchBallFromSlingshot is cleared at the end.
	/// </summary>
	void FixedUpdate()
	{
		if (launchBallFromSlingshot == true){
			
			playedSlingshotWhoosh = false;
			Transform slingshotTransform = GameObject.FindGameObjectWithTag("Slingshot").GetComponent<Transform>();
			
			//Unparent it from the camera
			slingshotTransform.parent = GameObject.FindGameObjectWithTag("ImageTarget").GetComponent<Transform>();
			// Reparenting to the image target stops the ball following the camera. Update reads
			// this parent as the launched state.
			body = slingshotTransform.GetComponent<Rigidbody>();
			
			body.useGravity = true;
			
			// Pull distance in screen pixels: rest y minus release y, which is positive when the
			// ball was pulled down.
			float aimDistance = 0;
			if(modifyPullbackStrength) {
				aimDistance = (startingPos.y - endingPos.y) / 2f;
				Debug.Log ("Delta of pullback iPAD3: " + aimDistance);
			} else {
				aimDistance = startingPos.y - endingPos.y;	
				Debug.Log ("Delta of pullback: " + aimDistance);
			}
			
			// Worked example on a 768-tall screen: rest y 230.4 and release y 130 give 100.4, so
			// dX = RoundToInt(1004) = 1004. The force is then (0, 502, 1004) in the ball's local
			// axes, a forward push with half as much lift, and the torque is (100.4, 0, 0). A
			// halved pull of 50.2 gives dX 502. Because of Abs, the sign of the pull does not
			// change the force.
			int dX = Mathf.RoundToInt(Mathf.Abs(aimDistance) * 10);
			Vector3 controlDirection = new Vector3(0f,dX/2.0f,1 * dX);
			Vector3 controlTorque = new Vector3 (dX * 0.1f, 0, 0);
			
			body.AddRelativeForce(controlDirection);					
			body.AddRelativeTorque(controlTorque);
				
			if (playedSlingshotWhoosh == false) {
				// Volume follows the menu's sound level at each launch. The whoosh is loaded only
				// when the AudioSource holds a different clip, such as the pull sound set by
				// ObjToCursor.
				audio.volume = sGUI.soundLevel;
				
				if (audio.clip != slingshotWhoosh) {
					audio.Stop();
					audio.clip = slingshotWhoosh;
					audio.Play();			
					playedSlingshotWhoosh = true;
				}
			}
			
			// Decrements the copy and writes it back, so the ScoreManager and the label agree; for
			// example, 3/5 becomes 2/5.
			currentAmmo = currentAmmo - 1;            
			scoreManager.ammo = currentAmmo;
			ammoText.text = string.Format("{0}/{1}", scoreManager.ammo, scoreManager.maxAmmo);
			launchBallFromSlingshot = false;
			
		}
	}
	
	/// <summary>
	/// Immediate-mode UI drawn on each GUI event: crosshair, tracking or range prompt, the round
	/// summary with its buttons, and the tutorial overlay. It reads h.showFound and sGUI, so it
	/// relies on Start and the first LateUpdate having run; in Unity's frame order, LateUpdate
	/// comes before OnGUI.
	/// </summary>
	void OnGUI()
	{	
		
		//Tracking frame
		GUI.depth = 1;
		
		GUI.DrawTexture(crosshairPos,crosshair);
		
		// Tracking is lost and no summary is shown, so a frame appears with a prompt to centre the
		// image target.
		if (showScoreSummary == false && h.showFound == false)
		{
			GUI.depth = 4;
			GUI.Box(trackingFrameRect, GUIContent.none, skin.customStyles[6]);				
			
			GUI.depth = 5;
			
			GUI.Label(trackingFrameRect,"Center the image target within\nthis frame to play.",skin.customStyles[7]);
			
		}
		
		// The target is tracked, but the ball is outside the distance band that Update enforces.
		if (showScoreSummary == false && h.showFound == true && outOfRange == true)
		{
			GUI.depth = 4;
			GUI.Box(trackingFrameRect, GUIContent.none, skin.customStyles[6]);				
			
			GUI.depth = 5;
			
			GUI.Label(trackingFrameRect,"Out of Range!\n\nYou are too close or too far away.",skin.customStyles[7]);
		}
		
		//Scoring
		if (showScoreSummary == true){
			
			// On the first summary frame after the challenge level is unlocked, the
			// congratulations coroutine is started once.
			if (unlockedLevel7 == true && showCongratsUnlock7 == false)
			{
				Debug.Log ("Firing coroutine to show congrats dialog for unlocking challenge level #1");
				StartCoroutine("ShowCongratsUnlock", "1");
				showCongratsUnlock7 = true;
			}
			
			GUI.depth = 2;
			GUI.Box(scoreSummaryRect,GUIContent.none, skin.box);						
			GUI.depth = 3;
			GUI.Label(roundResultsTitleRect,"Round Results", skin.label);
			// Shows the round score against a fixed 50K reference, for example "Points: 12000 /
			// 50K".
			GUI.Label(pointTotalLabelRect,"Points: " + scoreManager.score + " / 50K", skin.label);

			
			// The buttons are laid out left to right inside the grid rectangle. Each is sized from
			// the skin's button size, which the resolution layout sets.
			GUILayout.BeginArea(scoreSummaryHorizontalGridRect);
			GUILayout.BeginHorizontal();
			
			{	
				
				if (GUILayout.Button("Replay", skin.button, GUILayout.Width(skin.button.fixedWidth), GUILayout.Height(skin.button.fixedHeight))) {
					// Any summary button locks all five flags, so the player cannot trigger a
					// second transition while one is running.
					if (pressedReplay == false)
					{
						pressedReplay = true;
						pressedNextLevel = true;
						pressedLevelSelect = true;
						pressedQuit = true;
						pressedFacebook = true;
						StartCoroutine("ReplayLevel");						
					}
					
				}

		// Next Level from Level6 leads to the challenge level. It works only when levels 1 to 6
		// all have status 1, meaning a score of 10000 or more. Otherwise the button shows a locked
		// alert, whose Ok answer is only logged by alertButtonClicked.
		if (sGUI.currentlyLoadedLevelRoot.name.ToString() == "Level6")
		{
			if (LevelStatus.Get (0) == 1 && LevelStatus.Get(1) == 1 && LevelStatus.Get(2) == 1 && 
				LevelStatus.Get (3) == 1 && LevelStatus.Get (4) == 1 && LevelStatus.Get (5) == 1) 
					{
							if (GUILayout.Button("Next\nLevel", skin.button, GUILayout.Width(skin.button.fixedWidth), GUILayout.Height(skin.button.fixedHeight))) {
						
						if (pressedNextLevel == false)
						{	
							pressedReplay = true;
							pressedNextLevel = true;
							pressedLevelSelect = true;
							pressedQuit = true;
							pressedFacebook = true;
							StartCoroutine("LoadNextLevel");												
						}
					}	
					
				} else {
				
				if (GUILayout.Button("Next\nLevel", skin.button, GUILayout.Width(skin.button.fixedWidth), GUILayout.Height(skin.button.fixedHeight))) {
					string[] buttons = new string[] {"Ok"};
					EtceteraAndroid.showAlert( "Level Locked", "You must defeat levels 1-6 with a score of 10,000 or more on each level to unlock Challenge Mode.", buttons[0].ToString() );
				}
				
			}
		} else if (GUILayout.Button("Next\nLevel", skin.button, GUILayout.Width(skin.button.fixedWidth), GUILayout.Height(skin.button.fixedHeight))) {
			
			// Other levels advance without a check; LoadNextLevel maps the current root name to
			// the next one.
			if (pressedNextLevel == false)
			{	
				pressedReplay = true;
				pressedNextLevel = true;
				pressedQuit = true;
				pressedFacebook = true;
				pressedLevelSelect = true;
				StartCoroutine("LoadNextLevel");												
			}
		}
		
				
				if (GUILayout.Button("Quit", skin.button, GUILayout.Width(skin.button.fixedWidth), GUILayout.Height(skin.button.fixedHeight))) {
					// Quit asks for confirmation first. The alert's Quit or Cancel answer comes
					// back through alertButtonClicked, which either leaves the game or unlocks the
					// buttons.
					if (pressedQuit == false)
					{
						pressedQuit = true;
						pressedReplay = true;
						pressedNextLevel = true;
						pressedFacebook = true;
						pressedLevelSelect = true;
						
						string[] buttons = new string[] {"Quit", "Cancel"};
						EtceteraAndroid.showAlert( "Quit Game?", "You are about to exit the game and return to the Main Menu.  Are you sure?", buttons[0].ToString(), buttons[1].ToString() );												
					}
				}
			}
			
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			
			// The share icon relies on pressedFacebook, which ReactivateFacebookButton clears
			// after five seconds, so the icon can be used again after a share.
			if (GUI.Button(scoreSummaryFacebookIconRect, GUIContent.none, skin.customStyles[10]))
			{	
				
				if (pressedFacebook == false)
				{
					pressedFacebook = true;
					StartCoroutine("ReactivateFacebookButton");
					PostDialog();
				}
			}
			
			if (GUI.Button(scoreSummaryFacebookRect, "<- Share score on \nFacebook?", skin.customStyles[9]))
			{	
			}
		}
		
		
		
		//Tutorial
		if (showTutorial == true && sGUI.toggle1 == true){
			
			// The tutorial shows while showTutorial and the menu's help toggle are both on.
			// Tapping anywhere on the large box closes it.
			GUI.depth = 4;
			if (GUI.Button(scoreSummaryRect, GUIContent.none, skin.box))
			{
				showTutorial = false;
			}
			GUI.depth = 5;
			GUI.Label(roundResultsTitleRect,"How To Play", skin.label);
			
			
			GUILayout.BeginArea(tutorialHorizontalGridRect);
			GUILayout.BeginHorizontal();
			
			{
				// The two image buttons show tutorial pictures from custom styles 12 and 13;
				// pressing them has no effect.
				if (GUILayout.Button(string.Empty, skin.customStyles[12], GUILayout.Width(skin.button.fixedWidth), GUILayout.Height(skin.button.fixedHeight))) {
				}
			}
			
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			
			GUILayout.BeginArea(tutorialHorizontalGridRect2);
			GUILayout.BeginHorizontal();	
			
			{
				if (GUILayout.Button(string.Empty, skin.customStyles[13], GUILayout.Width(skin.button.fixedWidth), GUILayout.Height(skin.button.fixedHeight))) {
				}
			}
			
			GUILayout.EndHorizontal();
			GUILayout.EndArea();			
			
			
			
			// Caption text drawn as buttons with no click action.
			if (GUI.Button(tutorialOneRect, "<- TAP & PULL BACK\nON THE PAPER BALL\nLIKE A SLINGSHOT...", skin.customStyles[11])){
			}
			
			if (GUI.Button(tutorialTwoRect, "AIM & RELEASE TO\nFIRE THE BALL AT\nYOUR COWORKERS!", skin.customStyles[11])){
				
			}

		}
		
	}
	
	/// <summary>
	/// Runs after Update each frame. The first call resolves the loaded level and its high score;
	/// later calls only keep the tutorial hidden once help is turned off.
	/// </summary>
	void LateUpdate()
	{
		if (checkedLoadedLevelRoot == true && sGUI.toggle1 == false) { //No need to keep checking the level or updating if we've already have the loaded level root for convenience (stored in the variable)
			//Don't show tutorial on level restart
			showTutorial = false;
		}
		
		if (checkedLoadedLevelRoot == false) {
			
			Debug.Log ("Level root not checked/stored yet... checking now");
			
			// Dismisses the native progress dialog now that the level is running.
			EtceteraAndroid.hideProgressDialog();
			
			
			// sGUI is assigned here, not in Start, and OnGUI, the drag handlers and FixedUpdate
			// read it afterwards.
			sGUI = StandardGUI.instance;
			
			if (sGUI.toggle1 == true) 
			{	
				Debug.Log ("sGUI toggle1 is set to true, means SHOW help at startup");
				showTutorial = true;	
			} else {
				
				showTutorial = false;
				
			}
			
			print ("Currently loaded level root: " + sGUI.currentlyLoadedLevelRoot);
			
			//Determine what high score we have to beat for each level
			
			switch (sGUI.currentlyLoadedLevelRoot.name.ToString())
			{
				// Level1 through Level9 each pick their stored high score and their number. An
				// unknown root name leaves levelNumber unchanged and sets the high score to 0.
				case "Level1":
					currentHighScore = highScoreManager.highScore1;
					Debug.Log ("Loaded Level is level 1, setting currentHighScore to: " + currentHighScore);
					highScoreText.text = "High Score: " + currentHighScore;
					levelNumber = 1;						
					print ("LEVEL STATUS: " + LevelStatus.Get(2));
					break;
				case "Level2":
					currentHighScore = highScoreManager.highScore2;
					Debug.Log ("Loaded Level is level 2, setting currentHighScore to: " + currentHighScore);
					highScoreText.text = "High Score: " + currentHighScore;
					levelNumber = 2;
					print ("LEVEL STATUS: " + LevelStatus.Get(3));
					break;
				case "Level3":
					currentHighScore = highScoreManager.highScore3;
					Debug.Log ("Loaded Level is level 3, setting currentHighScore to: " + currentHighScore);
					highScoreText.text = "High Score: " + currentHighScore;
					levelNumber = 3;
					print ("LEVEL STATUS: " + LevelStatus.Get(4));
					break;
				case "Level4":
					currentHighScore = highScoreManager.highScore4;
					Debug.Log ("Loaded Level is level 4, setting currentHighScore to: " + currentHighScore);
					highScoreText.text = "High Score: " + currentHighScore;
					levelNumber = 4;
					print ("LEVEL STATUS: " + LevelStatus.Get(5));
					break;
				case "Level5":
					currentHighScore = highScoreManager.highScore5;
					Debug.Log ("Loaded Level is level 5, setting currentHighScore to: " + currentHighScore);
					highScoreText.text = "High Score: " + currentHighScore;
					levelNumber = 5;
					print ("LEVEL STATUS: " + LevelStatus.Get(6));
					break;
				case "Level6":
					currentHighScore = highScoreManager.highScore6;
					Debug.Log ("Loaded Level is level 6, setting currentHighScore to: " + currentHighScore);
					highScoreText.text = "High Score: " + currentHighScore;
					levelNumber = 6;
					print ("LEVEL STATUS: " + LevelStatus.Get(7));
					break;
				case "Level7":
					currentHighScore = highScoreManager.highScore7;
					Debug.Log ("Loaded Level is level 7, setting currentHighScore to: " + currentHighScore);
					highScoreText.text = "High Score: " + currentHighScore;
					levelNumber = 7;
					print ("LEVEL STATUS: " + LevelStatus.Get(8));
					break;
				case "Level8":
					currentHighScore = highScoreManager.highScore8;
					Debug.Log ("Loaded Level is level 8, setting currentHighScore to: " + currentHighScore);
					highScoreText.text = "High Score: " + currentHighScore;
					levelNumber = 8;
					print ("LEVEL STATUS: " + LevelStatus.Get(9));
					break;	
				case "Level9":
					currentHighScore = highScoreManager.highScore9;
					Debug.Log ("Loaded Level is level 9, setting currentHighScore to: " + currentHighScore);
					highScoreText.text = "High Score: " + currentHighScore;
					levelNumber = 9;
					print ("LEVEL STATUS: " + LevelStatus.Get(10));
					break;	
				default:
					Debug.Log ("Default case (no level root was found), setting currentHighScore to 0");
					currentHighScore = 0;
					break;
			}
			
			// Set last, so the lookup runs in the first LateUpdate only.
			checkedLoadedLevelRoot = true;
		}
		
	}
	

	
	/// <summary>
	/// Layout for 480x320: 1x icon and text fonts, a 32-pixel crosshair, small fonts and 72-pixel
	/// buttons, with the icon at the small-480 position. The share icon lands at (153.6, 204.8),
	/// which is 32% and 64% of the screen.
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
		
		scoreText.material = font1xMaterial;
		ammoText.material = font1xMaterial;
		multiplierText.material = font1xMaterial;
		highScoreText.material = font1xMaterial;
		
		//Crosshair rectangle
		crosshairWidth = 32.0f;
		crosshairHeight = 32.0f;
		
		//Rectangles
		scoreSummaryRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.05f), (Screen.width * 0.6f), (Screen.height * 0.9f));
		scoreSummaryHorizontalGridRect = new Rect((Screen.width * 0.27f), (Screen.height * 0.36f), (Screen.width * 0.7f), (Screen.height * 0.5f));
		scoreSummaryFacebookRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.6f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookIconRect = new Rect((Screen.width * 0.32f), (Screen.height * 0.64f), 32.0f, 32.0f);
		centeredReplayButton = new Rect(0.0f, 0.0f, 72.0f, 72.0f);
		centeredPostScoreButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		centeredQuitButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		// 256-wide labels centred horizontally: x = 240 - 128 = 112 on a 480-wide screen.
		roundResultsTitleRect = new Rect((Screen.width / 2)-128, (Screen.height * 0.15f), 256, 64);
		pointTotalLabelRect = new Rect((Screen.width / 2)-128, (Screen.height * 0.25f), 256, 64);
		tutorialHorizontalGridRect = new Rect((Screen.width * 0.265f), (Screen.height * 0.26f), (Screen.width * 0.7f), (Screen.height * 0.3f));
		tutorialOneRect = new Rect((Screen.width * 0.44f), (Screen.height * 0.23f), (Screen.width * 0.7f), (Screen.height * 0.3f));
		tutorialTwoRect = new Rect((Screen.width * 0.29f), (Screen.height * 0.47f), (Screen.width * 0.4f), (Screen.height * 0.3f));
		tutorialHorizontalGridRect2 = new Rect((Screen.width * 0.58f), (Screen.height * 0.51f), (Screen.width * 0.7f), (Screen.height * 0.3f));
		
		// These assignments change the GUISkin object itself, so the summary and tutorial text in
		// OnGUI pick them up.
		skin.label.font = fontSmall;
		skin.customStyles[9].font = fontSmall;
		skin.button.font = fontSmall;
		skin.customStyles[11].font = fontSmall;
		skin.customStyles[15].font = fontSmall;
		skin.button.fixedWidth = 72;
		skin.button.fixedHeight = 72;
	}
	
	/// <summary>
	/// Layout for 960x640: 2x icon and fonts, a 128-pixel crosshair and 160-pixel buttons. The
	/// tutorial rectangles keep the values set in Start.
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
		
		scoreText.material = font2xMaterial;
		ammoText.material = font2xMaterial;
		multiplierText.material = font2xMaterial;
		highScoreText.material = font2xMaterial;
		
		//Crosshair rectangle
		crosshairWidth = 128.0f;
		crosshairHeight = 128.0f;
		
		scoreSummaryRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.05f), (Screen.width * 0.6f), (Screen.height * 0.9f));
		scoreSummaryHorizontalGridRect = new Rect((Screen.width * 0.25f), (Screen.height * 0.36f), (Screen.width * 0.7f), (Screen.height * 0.5f));
		scoreSummaryFacebookRect = new Rect((Screen.width * 0.22f), (Screen.height * 0.61f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookIconRect = new Rect((Screen.width * 0.32f), (Screen.height * 0.64f), 72.0f, 72.0f);
		centeredReplayButton = new Rect(0.0f, 0.0f, 72.0f, 72.0f);
		centeredPostScoreButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		centeredQuitButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		roundResultsTitleRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.15f), 512, 64);
		pointTotalLabelRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.25f), 512, 64);
		
		skin.label.font = fontMedLarge;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontMed;
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;
		skin.button.fixedWidth = 160;
		skin.button.fixedHeight = 160;
		
	}
	
	/// <summary>
	/// Layout for 1136x640. It matches 960x640 except for a larger label font and a button grid
	/// moved to 28% across.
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
		
		scoreText.material = font2xMaterial;
		ammoText.material = font2xMaterial;
		multiplierText.material = font2xMaterial;
		highScoreText.material = font2xMaterial;
		
		//Crosshair rectangle
		crosshairWidth = 128.0f;
		crosshairHeight = 128.0f;
		
		scoreSummaryRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.05f), (Screen.width * 0.6f), (Screen.height * 0.9f));
		scoreSummaryHorizontalGridRect = new Rect((Screen.width * 0.28f), (Screen.height * 0.375f), (Screen.width * 0.7f), (Screen.height * 0.9f));
		scoreSummaryFacebookRect = new Rect((Screen.width * 0.22f), (Screen.height * 0.61f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookIconRect = new Rect((Screen.width * 0.34f), (Screen.height * 0.64f), 72.0f, 72.0f);
		centeredReplayButton = new Rect(0.0f, 0.0f, 72.0f, 72.0f);
		centeredPostScoreButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		centeredQuitButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		roundResultsTitleRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.15f), 512, 64);
		pointTotalLabelRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.25f), 512, 64);
		
		skin.label.font = fontLarge;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontMed;
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;
		skin.button.fixedWidth = 160;
		skin.button.fixedHeight = 160;
		
	}
	
	/// <summary>
	/// Layout for 1024x768: 1x icon and fonts and 160-pixel buttons. It reuses the 2048x1536 icon
	/// position, keeps the crosshair at 128 and moves both tutorial grids lower.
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
		
		scoreText.material = font1xMaterial;
		ammoText.material = font1xMaterial;
		multiplierText.material = font1xMaterial;
		highScoreText.material = font1xMaterial;
		
		
		scoreSummaryRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.05f), (Screen.width * 0.6f), (Screen.height * 0.9f));
		scoreSummaryHorizontalGridRect = new Rect((Screen.width * 0.27f), (Screen.height * 0.36f), (Screen.width * 0.7f), (Screen.height * 0.5f));
		scoreSummaryFacebookRect = new Rect((Screen.width * 0.21f), (Screen.height * 0.61f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookIconRect = new Rect((Screen.width * 0.32f), (Screen.height * 0.64f), 72.0f, 72.0f);
		centeredReplayButton = new Rect(0.0f, 0.0f, 72.0f, 72.0f);
		centeredPostScoreButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		centeredQuitButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		roundResultsTitleRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.15f), 512, 64);
		pointTotalLabelRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.25f), 512, 64);
		tutorialHorizontalGridRect = new Rect((Screen.width * 0.275f), (Screen.height * 0.31f), (Screen.width * 0.7f), (Screen.height * 0.3f));
		tutorialHorizontalGridRect2 = new Rect((Screen.width * 0.58f), (Screen.height * 0.57f), (Screen.width * 0.7f), (Screen.height * 0.3f));

		
		skin.label.font = fontMedLarge;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontMed;
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;
		skin.button.fixedWidth = 160;
		skin.button.fixedHeight = 160;
		
	}
	
	/// <summary>
	/// Layout for 2048x1536: 2x icon, 3x text fonts, 256-pixel buttons and a 1024-wide points
	/// label. Start's width switch also gives this screen the lower rest point and the halved pull.
	/// </summary>
	void SetupInterfaceiPad3(){
		
		Debug.Log("iPad3 resolution detected: " + Screen.width + " / " + Screen.height);	
		
		trackingLostWarning.transform.position = trackingLostWarningiPad3;
		trackingLostWarning.texture = trackingLostWarningIcon2x;
		trackingLostWarning.pixelInset = trackingLostPixelInset2x;
		
		scoreText.font = font3x;
		ammoText.font = font3x;
		multiplierText.font = font3x;
		highScoreText.font = font3x;
		
		scoreText.material = font3xMaterial;
		ammoText.material = font3xMaterial;
		multiplierText.material = font3xMaterial;
		highScoreText.material = font3xMaterial;
		
		scoreSummaryRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.05f), (Screen.width * 0.6f), (Screen.height * 0.9f));
		scoreSummaryHorizontalGridRect = new Rect((Screen.width * 0.32f), (Screen.height * 0.385f), (Screen.width * 0.7f), (Screen.height * 0.5f));
		scoreSummaryFacebookRect = new Rect((Screen.width * 0.21f), (Screen.height * 0.595f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookIconRect = new Rect((Screen.width * 0.32f), (Screen.height * 0.64f), 144.0f, 144.0f);
		centeredReplayButton = new Rect(0.0f, 0.0f, 72.0f, 72.0f);
		centeredPostScoreButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		centeredQuitButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		roundResultsTitleRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.18f), 512, 128);
		// A 1024-wide centred label: x = 1024 - 512 = 512 on a 2048-wide screen.
		pointTotalLabelRect = new Rect((Screen.width / 2)-512, (Screen.height * 0.28f), 1024, 128);
		tutorialOneRect = new Rect((Screen.width * 0.44f), (Screen.height * 0.23f), (Screen.width * 0.7f), (Screen.height * 0.3f));
		tutorialTwoRect = new Rect((Screen.width * 0.29f), (Screen.height * 0.52f), (Screen.width * 0.4f), (Screen.height * 0.3f));
		tutorialHorizontalGridRect = new Rect((Screen.width * 0.275f), (Screen.height * 0.32f), (Screen.width * 0.7f), (Screen.height * 0.3f));
		tutorialHorizontalGridRect2 = new Rect((Screen.width * 0.58f), (Screen.height * 0.57f), (Screen.width * 0.7f), (Screen.height * 0.3f));

		
		skin.label.font = fontXLarge;
		skin.customStyles[9].font = fontXLarge;
		skin.button.font = fontLarge;
		skin.customStyles[11].font = fontXLarge;
		skin.customStyles[15].font = fontXLarge;
		skin.button.fixedWidth = 256;
		skin.button.fixedHeight = 256;
		
	}
	
	/// <summary>
	/// Layout for 320x240 with a 32-pixel crosshair and 72-pixel buttons. The share icon lands at
	/// (102.4, 153.6).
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
		
		scoreText.material = font1xMaterial;
		ammoText.material = font1xMaterial;
		multiplierText.material = font1xMaterial;
		highScoreText.material = font1xMaterial;
		
		//Crosshair rectangle
		crosshairWidth = 32.0f;
		crosshairHeight = 32.0f;
		
		scoreSummaryRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.05f), (Screen.width * 0.6f), (Screen.height * 0.9f));
		scoreSummaryHorizontalGridRect = new Rect((Screen.width * 0.27f), (Screen.height * 0.36f), (Screen.width * 0.7f), (Screen.height * 0.5f));
		scoreSummaryFacebookRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.6f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookIconRect = new Rect((Screen.width * 0.32f), (Screen.height * 0.64f), 32.0f, 32.0f);
		centeredReplayButton = new Rect(0.0f, 0.0f, 72.0f, 72.0f);
		centeredPostScoreButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		centeredQuitButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		roundResultsTitleRect = new Rect((Screen.width / 2)-128, (Screen.height * 0.15f), 256, 64);
		pointTotalLabelRect = new Rect((Screen.width / 2)-128, (Screen.height * 0.25f), 256, 64);
		
		skin.label.font = fontSmall;
		skin.customStyles[9].font = fontSmall;
		skin.button.font = fontSmall;
		skin.customStyles[11].font = fontSmall;
		skin.customStyles[15].font = fontSmall;
		skin.button.fixedWidth = 72;
		skin.button.fixedHeight = 72;
		
	}
	
	/// <summary>
	/// Same sizes as the 320x240 layout, with its own icon position.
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
		
		scoreText.material = font1xMaterial;
		ammoText.material = font1xMaterial;
		multiplierText.material = font1xMaterial;
		highScoreText.material = font1xMaterial;

		//Crosshair rectangle
		crosshairWidth = 32.0f;
		crosshairHeight = 32.0f;		
		
		scoreSummaryRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.05f), (Screen.width * 0.6f), (Screen.height * 0.9f));
		scoreSummaryHorizontalGridRect = new Rect((Screen.width * 0.27f), (Screen.height * 0.36f), (Screen.width * 0.7f), (Screen.height * 0.5f));
		scoreSummaryFacebookRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.6f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookIconRect = new Rect((Screen.width * 0.32f), (Screen.height * 0.64f), 32.0f, 32.0f);
		centeredReplayButton = new Rect(0.0f, 0.0f, 72.0f, 72.0f);
		centeredPostScoreButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		centeredQuitButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		roundResultsTitleRect = new Rect((Screen.width / 2)-128, (Screen.height * 0.15f), 256, 64);
		pointTotalLabelRect = new Rect((Screen.width / 2)-128, (Screen.height * 0.25f), 256, 64);
		
		skin.label.font = fontSmall;
		skin.customStyles[9].font = fontSmall;
		skin.button.font = fontSmall;
		skin.customStyles[11].font = fontSmall;
		skin.customStyles[15].font = fontSmall;
		skin.button.fixedWidth = 72;
		skin.button.fixedHeight = 72;
		
	}
	
	/// <summary>
	/// Layout for 640x480: 32-pixel crosshair, 64-pixel share icon and 96-pixel buttons.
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
		
		scoreText.material = font1xMaterial;
		ammoText.material = font1xMaterial;
		multiplierText.material = font1xMaterial;
		highScoreText.material = font1xMaterial;
		
		//Crosshair rectangle
		crosshairWidth = 32.0f;
		crosshairHeight = 32.0f;
				
		//Rectangles
		scoreSummaryRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.05f), (Screen.width * 0.6f), (Screen.height * 0.9f));
		scoreSummaryHorizontalGridRect = new Rect((Screen.width * 0.28f), (Screen.height * 0.37f), (Screen.width * 0.7f), (Screen.height * 0.5f));
		scoreSummaryFacebookRect = new Rect((Screen.width * 0.22f), (Screen.height * 0.6f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookIconRect = new Rect((Screen.width * 0.32f), (Screen.height * 0.64f), 64.0f, 64.0f);
		centeredReplayButton = new Rect(0.0f, 0.0f, 72.0f, 72.0f);
		centeredPostScoreButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		centeredQuitButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		roundResultsTitleRect = new Rect((Screen.width / 2)-128, (Screen.height * 0.15f), 256, 64);
		pointTotalLabelRect = new Rect((Screen.width / 2)-128, (Screen.height * 0.25f), 256, 64);

		skin.label.font = fontMed;
		skin.customStyles[9].font = fontSmall;
		skin.button.font = fontSmall;
		skin.customStyles[11].font = fontSmall;
		skin.customStyles[15].font = fontSmall;
		skin.button.fixedWidth = 96;
		skin.button.fixedHeight = 96;
		
	}
	
	/// <summary>
	/// Layout for 800x600: a 128-pixel crosshair, 128-pixel buttons and mostly medium fonts.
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
		
		scoreText.material = font1xMaterial;
		ammoText.material = font1xMaterial;
		multiplierText.material = font1xMaterial;
		highScoreText.material = font1xMaterial;
		
		//Crosshair rectangle
		crosshairWidth = 128.0f;
		crosshairHeight = 128.0f;
				
		//Rectangles
		scoreSummaryRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.05f), (Screen.width * 0.6f), (Screen.height * 0.9f));
		scoreSummaryHorizontalGridRect = new Rect((Screen.width * 0.27f), (Screen.height * 0.36f), (Screen.width * 0.7f), (Screen.height * 0.5f));
		scoreSummaryFacebookRect = new Rect((Screen.width * 0.21f), (Screen.height * 0.6f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookIconRect = new Rect((Screen.width * 0.28f), (Screen.height * 0.64f), 64.0f, 64.0f);
		centeredReplayButton = new Rect(0.0f, 0.0f, 72.0f, 72.0f);
		centeredPostScoreButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		centeredQuitButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		roundResultsTitleRect = new Rect((Screen.width / 2)-128, (Screen.height * 0.15f), 256, 64);
		pointTotalLabelRect = new Rect((Screen.width / 2)-128, (Screen.height * 0.25f), 256, 64);

		skin.label.font = fontMed;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontSmall;
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;
		skin.button.fixedWidth = 128;
		skin.button.fixedHeight = 128;
		
	}
	
	/// <summary>
	/// Shared by 1280x800, 1280x752 and 1280x720: 2x icon and fonts and 196-pixel buttons. The
	/// crosshair stays at the 128 set in Start.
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
		
		scoreText.material = font2xMaterial;
		ammoText.material = font2xMaterial;
		multiplierText.material = font2xMaterial;
		highScoreText.material = font2xMaterial;
		
		scoreSummaryRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.05f), (Screen.width * 0.6f), (Screen.height * 0.9f));
		scoreSummaryHorizontalGridRect = new Rect((Screen.width * 0.27f), (Screen.height * 0.34f), (Screen.width * 0.7f), (Screen.height * 0.3f));
		scoreSummaryFacebookRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.6f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookIconRect = new Rect((Screen.width * 0.34f), (Screen.height * 0.64f), 96.0f, 96.0f);
		centeredReplayButton = new Rect(0.0f, 0.0f, 256.0f, 256.0f);
		centeredPostScoreButton = new Rect(0.0f, 0.0f, 256.0f, 256.0f);
		centeredQuitButton = new Rect(0.0f, 0.0f, 256.0f, 256.0f);
		roundResultsTitleRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.15f), 512, 128);
		pointTotalLabelRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.25f), 512, 128);
		
		skin.label.font = fontLarge;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontMed;
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;
		skin.button.fixedWidth = 196;
		skin.button.fixedHeight = 196;
		
	}
	
	/// <summary>
	/// Layout for 1196x720. It leaves roundResultsTitleRect and pointTotalLabelRect at the 512x128
	/// values set in Start.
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
		
		scoreText.material = font2xMaterial;
		ammoText.material = font2xMaterial;
		multiplierText.material = font2xMaterial;
		highScoreText.material = font2xMaterial;
		
		scoreSummaryRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.05f), (Screen.width * 0.6f), (Screen.height * 0.9f));
		scoreSummaryHorizontalGridRect = new Rect((Screen.width * 0.255f), (Screen.height * 0.34f), (Screen.width * 0.7f), (Screen.height * 0.7f));
		scoreSummaryFacebookRect = new Rect((Screen.width * 0.22f), (Screen.height * 0.6f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookIconRect = new Rect((Screen.width * 0.34f), (Screen.height * 0.64f), 96.0f, 96.0f);
		centeredReplayButton = new Rect(0.0f, 0.0f, 256.0f, 256.0f);
		centeredPostScoreButton = new Rect(0.0f, 0.0f, 256.0f, 256.0f);
		centeredQuitButton = new Rect(0.0f, 0.0f, 256.0f, 256.0f);
		
		
		skin.label.font = fontLarge;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontMed;
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;
		skin.button.fixedWidth = 196;
		skin.button.fixedHeight = 196;
		
	}
	
	/// <summary>
	/// Layout for 800x480. Start also applies it to any resolution it does not list.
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
		
		scoreText.material = font1xMaterial;
		ammoText.material = font1xMaterial;
		multiplierText.material = font1xMaterial;
		highScoreText.material = font1xMaterial;
		
		//Crosshair rectangle
		crosshairWidth = 128.0f;
		crosshairHeight = 128.0f;
				
		//Rectangles
		scoreSummaryRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.05f), (Screen.width * 0.6f), (Screen.height * 0.9f));
		scoreSummaryHorizontalGridRect = new Rect((Screen.width * 0.27f), (Screen.height * 0.34f), (Screen.width * 0.7f), (Screen.height * 0.5f));
		scoreSummaryFacebookRect = new Rect((Screen.width * 0.21f), (Screen.height * 0.61f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookIconRect = new Rect((Screen.width * 0.29f), (Screen.height * 0.64f), 64.0f, 64.0f);
		centeredReplayButton = new Rect(0.0f, 0.0f, 72.0f, 72.0f);
		centeredPostScoreButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		centeredQuitButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		roundResultsTitleRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.15f), 512, 64);
		pointTotalLabelRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.25f), 512, 64);

		skin.label.font = fontMed;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontSmall;
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;
		skin.button.fixedWidth = 128;
		skin.button.fixedHeight = 128;
		
	}
	
	/// <summary>
	/// Layout for 854x480; the crosshair stays at the 128 set in Start.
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
		
		scoreText.material = font1xMaterial;
		ammoText.material = font1xMaterial;
		multiplierText.material = font1xMaterial;
		highScoreText.material = font1xMaterial;
		
		scoreSummaryRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.05f), (Screen.width * 0.6f), (Screen.height * 0.9f));
		scoreSummaryHorizontalGridRect = new Rect((Screen.width * 0.275f), (Screen.height * 0.34f), (Screen.width * 0.7f), (Screen.height * 0.5f));
		scoreSummaryFacebookRect = new Rect((Screen.width * 0.21f), (Screen.height * 0.61f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookIconRect = new Rect((Screen.width * 0.29f), (Screen.height * 0.64f), 64.0f, 64.0f);
		centeredReplayButton = new Rect(0.0f, 0.0f, 72.0f, 72.0f);
		centeredPostScoreButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		centeredQuitButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		roundResultsTitleRect = new Rect((Screen.width / 2)-128, (Screen.height * 0.15f), 256, 64);
		pointTotalLabelRect = new Rect((Screen.width / 2)-128, (Screen.height * 0.25f), 256, 64);
		
		skin.label.font = fontMed;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontSmall;
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;
		skin.button.fixedWidth = 128;
		skin.button.fixedHeight = 128;
		
	}

		/// <summary>
		/// Shared by 1024x576, 1024x552 and 1024x600: 1x icon with 2x text fonts and 160-pixel
		/// buttons. Start's width switch tests width 1024 alone, so these screens also get the 25%
		/// rest point.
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
		
		scoreText.material = font2xMaterial;
		ammoText.material = font2xMaterial;
		multiplierText.material = font2xMaterial;
		highScoreText.material = font2xMaterial;
		
		scoreSummaryRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.05f), (Screen.width * 0.6f), (Screen.height * 0.9f));
		scoreSummaryHorizontalGridRect = new Rect((Screen.width * 0.27f), (Screen.height * 0.34f), (Screen.width * 0.7f), (Screen.height * 0.5f));
		scoreSummaryFacebookRect = new Rect((Screen.width * 0.21f), (Screen.height * 0.61f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookIconRect = new Rect((Screen.width * 0.32f), (Screen.height * 0.64f), 64.0f, 64.0f);
		centeredReplayButton = new Rect(0.0f, 0.0f, 72.0f, 72.0f);
		centeredPostScoreButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		centeredQuitButton = new Rect(0.0f, 0.0f,72.0f, 72.0f);
		roundResultsTitleRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.15f), 512, 64);
		pointTotalLabelRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.25f), 512, 64);
		
		skin.label.font = fontMed;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontMed;
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;
		skin.button.fixedWidth = 160;
		skin.button.fixedHeight = 160;
		
	}
	
	/// <summary>
	/// Layout for 1280x960: 2x icon and fonts and 192-pixel buttons.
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
		
		scoreText.material = font2xMaterial;
		ammoText.material = font2xMaterial;
		multiplierText.material = font2xMaterial;
		highScoreText.material = font2xMaterial;
	
		scoreSummaryRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.05f), (Screen.width * 0.6f), (Screen.height * 0.9f));
		scoreSummaryHorizontalGridRect = new Rect((Screen.width * 0.27f), (Screen.height * 0.36f), (Screen.width * 0.7f), (Screen.height * 0.3f));
		scoreSummaryFacebookRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.55f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookIconRect = new Rect((Screen.width * 0.34f), (Screen.height * 0.64f), 64.0f, 64.0f);
		centeredReplayButton = new Rect(0.0f, 0.0f, 256.0f, 256.0f);
		centeredPostScoreButton = new Rect(0.0f, 0.0f,256.0f, 256.0f);
		centeredQuitButton = new Rect(0.0f, 0.0f,256.0f, 256.0f);
		roundResultsTitleRect = new Rect((Screen.width / 2)-128, (Screen.height * 0.15f), 256, 64);
		pointTotalLabelRect = new Rect((Screen.width / 2)-128, (Screen.height * 0.25f), 256, 64);

		skin.label.font = fontLarge;
		skin.customStyles[9].font = fontMed;
		skin.button.font = fontMed;
		skin.customStyles[11].font = fontMed;
		skin.customStyles[15].font = fontMed;
		skin.button.fixedWidth = 192;
		skin.button.fixedHeight = 192;
		
	}
	
	/// <summary>
	/// Shared by 1600x900, 1600x1000 and 1600x1050: 2x icon, large fonts, 256-pixel buttons and a
	/// 128-pixel share icon.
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
		
		scoreText.material = font2xMaterial;
		ammoText.material = font2xMaterial;
		multiplierText.material = font2xMaterial;
		highScoreText.material = font2xMaterial;

		scoreSummaryRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.05f), (Screen.width * 0.6f), (Screen.height * 0.9f));
		scoreSummaryHorizontalGridRect = new Rect((Screen.width * 0.26f), (Screen.height * 0.34f), (Screen.width * 0.7f), (Screen.height * 0.4f));
		scoreSummaryFacebookRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.61f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookIconRect = new Rect((Screen.width * 0.31f), (Screen.height * 0.64f), 128.0f, 128.0f);
		centeredReplayButton = new Rect(0.0f, 0.0f, 256.0f, 256.0f);
		centeredPostScoreButton = new Rect(0.0f, 0.0f,256.0f, 256.0f);
		centeredQuitButton = new Rect(0.0f, 0.0f,256.0f, 256.0f);
		roundResultsTitleRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.15f), 512, 64);
		pointTotalLabelRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.25f), 512, 64);

		skin.label.font = fontLarge;
		skin.customStyles[9].font = fontLarge;
		skin.button.font = fontMed;
		skin.customStyles[11].font = fontLarge;
		skin.customStyles[15].font = fontLarge;
		skin.button.fixedWidth = 256;
		skin.button.fixedHeight = 256;
		
	}
	
	/// <summary>
	/// Layout for 1920x1080: same sizes as the 1600-wide layout, with its own icon position.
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
		
		scoreText.material = font2xMaterial;
		ammoText.material = font2xMaterial;
		multiplierText.material = font2xMaterial;
		highScoreText.material = font2xMaterial;

		scoreSummaryRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.05f), (Screen.width * 0.6f), (Screen.height * 0.9f));
		scoreSummaryHorizontalGridRect = new Rect((Screen.width * 0.26f), (Screen.height * 0.34f), (Screen.width * 0.7f), (Screen.height * 0.4f));
		scoreSummaryFacebookRect = new Rect((Screen.width * 0.2f), (Screen.height * 0.61f), (Screen.width * 0.7f), (Screen.height * 0.2f));
		scoreSummaryFacebookIconRect = new Rect((Screen.width * 0.31f), (Screen.height * 0.64f), 128.0f, 128.0f);
		centeredReplayButton = new Rect(0.0f, 0.0f, 256.0f, 256.0f);
		centeredPostScoreButton = new Rect(0.0f, 0.0f,256.0f, 256.0f);
		centeredQuitButton = new Rect(0.0f, 0.0f,256.0f, 256.0f);
		roundResultsTitleRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.15f), 512, 64);
		pointTotalLabelRect = new Rect((Screen.width / 2)-256, (Screen.height * 0.25f), 512, 64);
		
		skin.label.font = fontLarge;
		skin.customStyles[9].font = fontLarge;
		skin.button.font = fontMed;
		skin.customStyles[11].font = fontLarge;
		skin.customStyles[15].font = fontLarge;
		skin.button.fixedWidth = 256;
		skin.button.fixedHeight = 256;
		
	}
	
	/// <summary>
	/// Called on each drag update. The ball follows the finger only when the player is in range, no
	/// pause menu, summary or tutorial is up, and the ball has not been launched. Otherwise the
	/// latch is dropped, so the release that follows does not launch.
	/// </summary>
	void OnDragging(DragInfo dragInfo){
		/////////////////////////////////////////////////////////////////////////////////
		/////////////////////////////////////////////////////////////////////////////////
		////                                                                         ////
		////        If any alerts fire or GUI layers are on top,                     ////
		////        prevent slingshot from launching                                 ////
		////                                                                         ////
		/////////////////////////////////////////////////////////////////////////////////
		/////////////////////////////////////////////////////////////////////////////////		
		
		
		//Check for slingshot on each drag cycle
		if (GameObject.FindGameObjectWithTag("Slingshot") != null)
		{	
			Transform slingshotTransform = GameObject.FindGameObjectWithTag("Slingshot").GetComponent<Transform>();
			
			if (outOfRange == false && sGUI.pauseMenuOn == false && showScoreSummary == false && showTutorial == false && isLaunching == false)
			{	
				// A touch above the rest y, or less than 25 pixels below it, drops the latch.
				// Example: rest y 230.4 gives a cutoff of 205.4, so a touch at 210 unlatches while
				// one at 180 keeps dragging.
				if (dragInfo.pos.y > (projectileFixedPos.y - 25.0f))
				{	
					latchOnCursor = false;
					
				}
				
				if (latchOnCursor == true){					
					ObjToCursor(dragInfo);	
					mDragInfo = dragInfo;
				} else {
					// When unlatched, the ball is grabbed again only by a touch whose ray hits its
					// collider. Near the rest point, the ball therefore moves only while the
					// finger is on it.
					Ray ray =  arCamera.ScreenPointToRay (dragInfo.pos);
					RaycastHit hit;
					if (Physics.Raycast (ray, out hit, Mathf.Infinity) && hit.collider.transform == dragObj) 
					{
						latchOnCursor = true;									
						ObjToCursor(dragInfo);	
					}
				}
			} else {
				// Dropping the latch here stops OnDraggingEnd from launching.
				latchOnCursor = false;	
			}
		}
	}
	
	/// <summary>
	/// Moves the ball to the finger's height at screen centre, 3 units in front of the camera, so
	/// it moves only vertically.
	/// </summary>
	void ObjToCursor(DragInfo dragInfo){
		Transform slingshotTransform = GameObject.FindGameObjectWithTag("Slingshot").GetComponent<Transform>();	
		dragObj = slingshotTransform;			
		
		// Clamps the drag so the ball is never placed above its rest height.
		if (dragInfo.pos.y > projectileFixedPos.y)
		{
			dragInfo.pos.y = projectileFixedPos.y;
		
		}
		
		// The stretch sound plays once the pull passes 30 pixels below rest.
		// playedSlingshotStretch stops it from restarting on later drag updates.
		if (dragInfo.pos.y < projectileFixedPos.y - 30.0f && playedSlingshotStretch == false) {
			audio.volume = sGUI.soundLevel;
			
			audio.clip = slingshotPull;
			audio.Play();
			playedSlingshotStretch = true;
		}
		
		if (isLaunching == false) 
		{
			
			// Screen.width / 2 is integer division, giving 480 on a 960-wide screen. z = 3 matches
			// the spawn depth, so the ball stays on the same plane.
			var position = arCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2, dragInfo.pos.y, 3.0f));           						
			dragObj.position = position;
		
		}
		
	}
	
	/// <summary>
	/// On drag release, records where the ball ended up on screen, snaps it back if the player is
	/// out of range, and hands a latched release to FixedUpdate.
	/// </summary>
	void OnDraggingEnd(Vector2 pos){
		
		if (dragObj != null) {
			// endingPos pairs with the startingPos set at spawn; the gap between their y values is
			// the pull.
			endingPos = arCamera.WorldToScreenPoint(dragObj.position);	
		}
		
		if (outOfRange == true)
		{
			
			Debug.Log ("Dragging ended but user is out of range < so reset the position of the object");
			// Out of range, the ball returns to the rest point, and no launch follows because the
			// test below also requires outOfRange to be false.
			dragObj.position = arCamera.ScreenToWorldPoint(projectileFixedPos);	
			
		}
		
		if (latchOnCursor == true && outOfRange == false) 
		{
			// Only a release while latched launches, so a drag that never grabbed the ball does
			// nothing.
			latchOnCursor = false;
			launchBallFromSlingshot = true;
		}
	}
	
	/// <summary>
	/// Empty handler for the touch and mouse events registered in OnEnable.
	/// </summary>
	void OnOn(Vector2 pos){
		
	}
	
	/// <summary>
	/// Refill sequence: record the counts, wait 3 seconds and show "Refilling...", then wait half a
	/// second more. It then sets ammo to max both here and in the ScoreManager and clears
	/// outOfAmmo, which lets Update spawn balls again.
	/// </summary>
	IEnumerator ReplenishAmmo() {
		
		currentAmmo = scoreManager.ammo;
		maxAmmo = scoreManager.maxAmmo;
		
		yield return new WaitForSeconds(3);
		
		
		if (ammoText.text.ToString() != "Refilling...")
		{
			ammoText.text = "Refilling...";
		}
		
		yield return new WaitForSeconds(0.5f);
		
		if (ammoText.text.ToString() != string.Format("{0}/{1}", currentAmmo, maxAmmo))
		{	
			currentAmmo = maxAmmo;
			scoreManager.ammo = currentAmmo;
			ammoText.text = string.Format("{0}/{1}", currentAmmo, maxAmmo);			
			outOfAmmo = false;
		}
	}
	
	/// <summary>
	/// Captures the current 3DText object, waits 1.1 seconds and destroys it.
	/// </summary>
	IEnumerator DestroyText() {	
		
		Transform text = GameObject.FindGameObjectWithTag("3DText").GetComponent<Transform>();
		
		yield return new WaitForSeconds(1.1f);
		
		// Unity's overloaded == treats an object that was already destroyed during the wait as
		// null, so it is not destroyed twice.
		if (text != null){	
			Destroy(text.gameObject);
		}

		show3DText = false;
	}
	
	/// <summary>
	/// End-of-round coroutine. After 1 second it flags a new high score, records level completion
	/// and may unlock the challenge level. It then saves PlayerPrefs and shows the summary 2
	/// seconds later.
	/// </summary>
	IEnumerator ScoreSummary() {
		
		yield return new WaitForSeconds(1);
		
		// A high score must be strictly above the stored one, so 12000 against 12000 does not
		// count. isScoreUpdateComplete and highScoreManager.updateScore keep the request from
		// being raised twice.
		if (isScoreUpdateComplete == false && scoreManager.score > currentHighScore && highScoreManager.updateScore == false)
		{
			Debug.Log ("Score is a high score, setting updateScore to true");
			highScoreManager.updateScore = true;
			isScoreUpdateComplete = true;
		}

		//Lock or unlock levels
		if (scoreManager.score >= 0 && checkedUnlockStatus == false)
		{
			// Level1 through Level6 map to LevelStatus indices 0 to 5 and to character indices 0
			// to 5.
			switch (sGUI.currentlyLoadedLevelRoot.name.ToString())
			{
				case "Level1":
					charManager.selectedChar = 0;
					// Completion needs more than 9999, so 10000 passes and 9999 does not. Status 1
					// marks the level as beaten.
					if (scoreManager.score > 9999)
					{	
						LevelStatus.Complete(0);
						LevelStatus.Set(0, 1);				
						Debug.Log ("Completed level " + sGUI.currentlyLoadedLevelRoot.name.ToString());	

						// The challenge unlock needs all six regular levels at status 1,
						// unlockedLevel7 still false, and no stored UnlockChallenge1 key.
						// Unlocking sets index 6 to 0, refreshes the menu's level statuses and
						// sets unlockedLevel7, so OnGUI then shows the congratulations.
						if (unlockedLevel7 == false && PlayerPrefs.HasKey("UnlockChallenge1") == false && LevelStatus.Get (0) == 1 && LevelStatus.Get(1) == 1 && LevelStatus.Get(2) == 1 && 
							LevelStatus.Get (3) == 1 && LevelStatus.Get (4) == 1 && LevelStatus.Get (5) == 1) {
							Debug.Log ("Beat all regular levels, unlocking challenge level 1");
							LevelStatus.Unlock(6);
							LevelStatus.Set (6, 0);
							sGUI.LoadLevelStatuses();
							unlockedLevel7 = true;
							
						}
					}
					// Writes PlayerPrefs to storage whether or not the level was beaten.
					// checkedUnlockStatus then keeps this block from running again.
					PlayerPrefs.Save();
					checkedUnlockStatus = true;
					break;
				case "Level2":
					charManager.selectedChar = 1;
					if (scoreManager.score > 9999)
					{	
						LevelStatus.Complete(1);
						LevelStatus.Set(1, 1);						
						Debug.Log ("Completed level " + sGUI.currentlyLoadedLevelRoot.name.ToString());	
							if (unlockedLevel7 == false && PlayerPrefs.HasKey("UnlockChallenge1") == false && LevelStatus.Get (0) == 1 && LevelStatus.Get(1) == 1 && LevelStatus.Get(2) == 1 && 
							    LevelStatus.Get (3) == 1 && LevelStatus.Get (4) == 1 && LevelStatus.Get (5) == 1) {
							Debug.Log ("Beat all regular levels, unlocking challenge level 1");
							LevelStatus.Unlock(6);
							LevelStatus.Set (6, 0);
							sGUI.LoadLevelStatuses();
							unlockedLevel7 = true;
								
							}
					}
					PlayerPrefs.Save();
					checkedUnlockStatus = true;
					break;
				case "Level3":
					charManager.selectedChar = 2;
					if (scoreManager.score > 9999)
					{	LevelStatus.Complete(2);
						LevelStatus.Set(2, 1);							
						Debug.Log ("Completed level " + sGUI.currentlyLoadedLevelRoot.name.ToString());	
							if (unlockedLevel7 == false && PlayerPrefs.HasKey("UnlockChallenge1") == false && LevelStatus.Get (0) == 1 && LevelStatus.Get(1) == 1 && LevelStatus.Get(2) == 1 && 
							    LevelStatus.Get (3) == 1 && LevelStatus.Get (4) == 1 && LevelStatus.Get (5) == 1) {
							Debug.Log ("Beat all regular levels, unlocking challenge level 1");
							LevelStatus.Unlock(6);
							LevelStatus.Set (6, 0);
							sGUI.LoadLevelStatuses();
							unlockedLevel7 = true;
								
							}
					}
					PlayerPrefs.Save();
					checkedUnlockStatus = true;
					break;
				case "Level4":
					charManager.selectedChar = 3;
					if (scoreManager.score > 9999)
					{	LevelStatus.Complete(3);
						LevelStatus.Set(3, 1);							
						Debug.Log ("Completed level " + sGUI.currentlyLoadedLevelRoot.name.ToString());	
							if (unlockedLevel7 == false && PlayerPrefs.HasKey("UnlockChallenge1") == false && LevelStatus.Get (0) == 1 && LevelStatus.Get(1) == 1 && LevelStatus.Get(2) == 1 && 
							    LevelStatus.Get (3) == 1 && LevelStatus.Get (4) == 1 && LevelStatus.Get (5) == 1) {
							Debug.Log ("Beat all regular levels, unlocking challenge level 1");
							LevelStatus.Unlock(6);
							LevelStatus.Set (6, 0);
							sGUI.LoadLevelStatuses();
							unlockedLevel7 = true;
								
							}
					}
					PlayerPrefs.Save();
					checkedUnlockStatus = true;
					break;
				case "Level5":
					charManager.selectedChar = 4;
					if (scoreManager.score > 9999)
					{	LevelStatus.Complete(4);
						LevelStatus.Set(4, 1);							
						Debug.Log ("Completed level " + sGUI.currentlyLoadedLevelRoot.name.ToString());	
							if (unlockedLevel7 == false && PlayerPrefs.HasKey("UnlockChallenge1") == false && LevelStatus.Get (0) == 1 && LevelStatus.Get(1) == 1 && LevelStatus.Get(2) == 1 && 
							    LevelStatus.Get (3) == 1 && LevelStatus.Get (4) == 1 && LevelStatus.Get (5) == 1) {
							Debug.Log ("Beat all regular levels, unlocking challenge level 1");
							LevelStatus.Unlock(6);
							LevelStatus.Set (6, 0);
							sGUI.LoadLevelStatuses();
							unlockedLevel7 = true;
								
							}
					}
					PlayerPrefs.Save();
					checkedUnlockStatus = true;
					break;
				case "Level6":
					charManager.selectedChar = 5;
					if (scoreManager.score > 9999)
					{	LevelStatus.Complete(5);
						LevelStatus.Set(5, 1);							
						Debug.Log ("Completed level " + sGUI.currentlyLoadedLevelRoot.name.ToString());	
						// Level6 also requires index 6 to still be -1 before it unlocks.
						if (unlockedLevel7 == false && PlayerPrefs.HasKey("UnlockChallenge1") == false && LevelStatus.Get (0) == 1 && LevelStatus.Get(1) == 1 && LevelStatus.Get(2) == 1 && 
							LevelStatus.Get (3) == 1 && LevelStatus.Get (4) == 1 && LevelStatus.Get (5) == 1 && LevelStatus.Get (6) == -1) {
							Debug.Log ("Beat all regular levels, unlocking challenge level 1");
							LevelStatus.Unlock(6);
							LevelStatus.Set (6, 0);
							sGUI.LoadLevelStatuses();
							unlockedLevel7 = true;
							
						}
					}
					PlayerPrefs.Save();
					checkedUnlockStatus = true;
					break;
			}
			
			// Pauses before the summary; OnGUI draws the results while showScoreSummary is true.
			yield return new WaitForSeconds(2);
			showScoreSummary = true;
		}
	}

	void ReplayLevel() {
		
		Debug.Log ("Replaying level..");
		// Hands the reload to the level switcher's coroutine.
		StartCoroutine(lSwitch.ReplayLevel());
		
	}
	
	/// <summary>
	/// Maps Level1 through Level8 to the next name. From Level9 or an unknown root, the name stays
	/// empty and is still passed to PlayNextLevel.
	/// </summary>
	void LoadNextLevel() {
		
		Debug.Log ("Playing next level..");
		string nextLevelToLoad = string.Empty;
		
		if (sGUI.currentlyLoadedLevelRoot.name.ToString() == "Level1")
		{
			nextLevelToLoad = "Level2";
		} else if (sGUI.currentlyLoadedLevelRoot.name.ToString() == "Level2") {
			nextLevelToLoad = "Level3";
		} else if (sGUI.currentlyLoadedLevelRoot.name.ToString() == "Level3") {
			nextLevelToLoad = "Level4";
		} else if (sGUI.currentlyLoadedLevelRoot.name.ToString() == "Level4") {
			nextLevelToLoad = "Level5";
		} else if (sGUI.currentlyLoadedLevelRoot.name.ToString() == "Level5") {
			nextLevelToLoad = "Level6";
		} else if (sGUI.currentlyLoadedLevelRoot.name.ToString() == "Level6") {
			nextLevelToLoad = "Level7";
		} else if (sGUI.currentlyLoadedLevelRoot.name.ToString() == "Level7") {
			nextLevelToLoad = "Level8";
		} else if (sGUI.currentlyLoadedLevelRoot.name.ToString() == "Level8") {
			nextLevelToLoad = "Level9";
		}
		
		StartCoroutine(lSwitch.PlayNextLevel(nextLevelToLoad));
		
	}
	
	/// <summary>
	/// Starts the quit to the main menu, then locks the summary buttons 1 second later.
	/// </summary>
	IEnumerator QuitAndCallMainMenu(){
		
		StartCoroutine(lSwitch.QuitToMainMenu());
		
		yield return new WaitForSeconds (1);
		
		pressedLevelSelect = true;
		pressedNextLevel = true;
		pressedQuit = true;
		pressedFacebook = true;
		pressedReplay = true;
	}
	
	void PostDialog() {
		Debug.Log ("Inside Facebook Post Dialog");
		string link = "http://game.example";
		string name = "Play Crush the Cubicle!";
		string picture ="http://game.example/images/share-picture-300x300.jpg";
		string message = "I scored " + scoreManager.score + " points on Level " + levelNumber + " playing Crush the Cubicle!";
		// If no BravatecSocial object is in the scene, nothing is shared and only a log line is
		// written.
		BravatecSocial socObj = FindObjectOfType (typeof(BravatecSocial)) as BravatecSocial;
		
		if (socObj != null)
		{
			
			socObj.ShareToFacebookLinkNamePictureCaption(link, name, picture, message);
			
		} else {
			
			Debug.Log ("Social is null, something went wrong");	
			
		}
	}
	
	/// <summary>
	/// Logs the error string if one is given and returns; otherwise logs the result object.
	/// </summary>
	void completionHandler (string error, object result) {
		if (error != null) {
			Debug.LogError (error);
			return;
		}

		ResultLogger.logObject(result);
	}
	
	/// <summary>
	/// Waits 0.1 seconds, then shows the congratulations alert. It appears once while the
	/// UnlockChallenge1 key stays stored, because the key is written and saved after the first
	/// showing. The unlock test in ScoreSummary also checks for that key.
	/// </summary>
	IEnumerator ShowCongratsUnlock(string level) {
		
		yield return new WaitForSeconds(0.1f);
		
		if (PlayerPrefs.HasKey("UnlockChallenge1") == false) {
		
			Debug.Log ("Unlocked Level #" + level + "... Showing congrats dialog");
			string[] buttons = new string[] {"Continue"};
			// The alert's Continue answer reaches alertButtonClicked and is only logged there.
			EtceteraAndroid.showAlert( "Congratulations!", "Challenge level #" + level + " Unlocked!", buttons[0].ToString() );
			showCongratsUnlock7 = true;
			
			PlayerPrefs.SetString("UnlockChallenge1", "UnlockChallenge1");
			PlayerPrefs.Save();
			
		}
	}
	
	/// <summary>
	/// Clears pressedFacebook 5 seconds after a share so the icon works again. It clears the flag
	/// even if another summary button set it in the meantime.
	/// </summary>
	IEnumerator ReactivateFacebookButton() {
		
		Debug.Log ("Reactivating Facebook Button");
		yield return new WaitForSeconds(5);
		pressedFacebook = false;		
	}
}
