/*
 * Runs a timed round for an image-tracked level. Start finds the level root by tag, moves three or
 * six named characters to one of five stored x-layouts and hides them, and OnGUI then gates its
 * work on the tracking handler's showFound flag. When the marker is seen, OnGUI starts the
 * ReadySetGo coroutine, which steps a centered prompt through three textures a second apart and
 * then sets startTimer and hideReadySetGo. From then on OnGUI counts down from countDownSeconds,
 * shows one character at a time in fixed windows of remaining seconds, writes the time to a
 * GUIText and, at zero, starts the controller's ScoreSummary coroutine. The last layout index is
 * kept in PlayerPrefs under currScenario, so the next run of any of the three levels picks a
 * different one.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Fetches MasterGameControllerChallengeLevels from its own GameObject in Start. Many public fields
/// below are runtime state that Start, OnGUI and ReadySetGo overwrite, so Inspector values for
/// those fields do not survive into play.
/// </summary>
public class CountdownTimer : MonoBehaviour {
    /// <summary>
    /// Time.time at which the countdown began. Awake writes it first, but OnGUI overwrites it on
    /// the first countdown call, so only that later value feeds guiTime.
    /// </summary>
    public float startTime = 0;
    /// <summary>
    /// Whole seconds left, rounded up from countDownSeconds minus guiTime and clamped to 0 when
    /// time runs out. Every character switch and the on-screen text are chosen from this value.
    /// </summary>
    public int timeRemaining;
    /// <summary>
    /// Seconds elapsed since startTime, recomputed from Time.time on every countdown call rather
    /// than accumulated.
    /// </summary>
    public float guiTime;
    /// <summary>
    /// Copy of timeRemaining that is split into minutes and seconds. Because timeRemaining is
    /// already an int, CeilToInt leaves the value unchanged.
    /// </summary>
    public int roundedTimeRemaining;
    public int displaySeconds;
    public int displayMinutes;
    /// <summary>
    /// Length of the round in seconds. This class never assigns it, so with the default 0 the first
    /// countdown call computes timeRemaining 0 and ends the round at once.
    /// </summary>
    public float countDownSeconds;

    /// <summary>
    /// Found by the "ImageTarget" tag in Start and used only to reach the
    /// DefaultTrackableEventHandler stored in h.
    /// </summary>
    public Transform imageTarget;

    /// <summary>
    /// Applied at the start of every OnGUI call, before the prompt texture is drawn.
    /// </summary>
    public GUISkin skin;

    /// <summary>
    /// GUIText on the object named "Timer"; its text is replaced on every countdown call.
    /// </summary>
    public GUIText guiTimer;

    /// <summary>
    /// ColliderHolder objects whose whole hierarchies are switched on and off with
    /// SetActiveRecursively. Level7 maps One to Three to holders 1 to 3, Level8 maps them to
    /// holders 4 to 6, and Level9 maps One to Six to holders 1 to 6.
    /// </summary>
    public Transform characterOne;
    public Transform characterTwo;
    public Transform characterThree;
    public Transform characterFour;
    public Transform characterFive;
    public Transform characterSix;

    /// <summary>
    /// Named character objects. Start moves their x positions to the chosen layout, and OnGUI
    /// toggles their own Renderer. Four to Six are looked up only in Level9.
    /// </summary>
    public Transform charOne;
    public Transform charTwo;
    public Transform charThree;
    public Transform charFour;
    public Transform charFive;
    public Transform charSix;

    /// <summary>
    /// Set true only by ReadySetGo after the Go image, and cleared when time reaches 0. While it is
    /// true, OnGUI runs the countdown instead of the prompt logic.
    /// </summary>
    public bool startTimer = false;

    /// <summary>
    /// Mark whose time window is current. Each window block in OnGUI fires only while its own flag
    /// is false and then sets that flag, so a switch runs once per window rather than on every
    /// OnGUI call.
    /// </summary>
    public bool charOneActive = false;
    public bool charTwoActive = false;
    public bool charThreeActive = false;
    public bool charFourActive = false;
    public bool charFiveActive = false;
    public bool charSixActive = false;

    /// <summary>
    /// Start clears all of these. In this class only checkedCharOne is ever set, in the first
    /// Level9 window, and none of them is read here.
    /// </summary>
    public bool checkedCharOne = false;
    public bool checkedCharTwo = false;
    public bool checkedCharThree = false;
    public bool checkedCharFour = false;
    public bool checkedCharFive = false;
    public bool checkedCharSix = false;

    /// <summary>
    /// Makes the countdown capture startTime only once, on its first call.
    /// </summary>
    public bool setupStartTime = false;

    /// <summary>
    /// True from the moment OnGUI starts ReadySetGo until the coroutine finishes or is stopped
    /// because the marker was lost.
    /// </summary>
    public bool shownReadySetGo = false;
    /// <summary>
    /// Becomes true when ReadySetGo finishes and is never cleared in this class. That keeps the
    /// prompt from being drawn or started again.
    /// </summary>
    public bool hideReadySetGo = false;

    /// <summary>
    /// Set by Start for the level whose root name matched. Before the countdown, OnGUI branches on
    /// level9, while the countdown itself branches on thisLevel.
    /// </summary>
    public bool level7 = false;
    public bool level8 = false;
    public bool level9 = false;

    /// <summary>
    /// Ensures the pre-countdown visibility reset runs only once. Nothing in this class sets it
    /// back to false.
    /// </summary>
    public bool fixedVisibility = false;

    /// <summary>
    /// The texture OnGUI draws in readySetGoRect. ReadySetGo moves it from readyImg to setImg to
    /// goImg, and it is put back to readyImg whenever the prompt stops or finishes.
    /// </summary>
    public Texture2D promptImage;
    public Texture2D readyImg;
    public Texture2D setImg;
    public Texture2D goImg;

    public float[] spawnPositions;

    /// <summary>
    /// Centered box built in Start from the screen size at that moment.
    /// </summary>
    public Rect readySetGoRect;

    /// <summary>
    /// Root name, copied only when it matches one of the three levels. The countdown compares it
    /// with "Level9", so any other value, including an unset one, takes the three-character path.
    /// </summary>
    public string thisLevel;

    /// <summary>
    /// DefaultTrackableEventHandler taken from imageTarget. Its showFound flag decides whether the
    /// prompt is drawn or started and whether characters are visible.
    /// </summary>
    public DefaultTrackableEventHandler h;

    /// <summary>
    /// Taken from this GameObject. This class writes its isLaunching flag, reads showTutorial, and
    /// starts its ScoreSummary coroutine at time up.
    /// </summary>
    public MasterGameControllerChallengeLevels masterGameControllerChallengeLevels;

    /// <summary>
    /// Object tagged "Level"; its name selects which of the three setup blocks in Start runs.
    /// </summary>
    public Transform levelRoot;
	// Use this for initialization

	void Awake () {
        // Records a provisional start time. Awake runs before Start and OnGUI, but the countdown
        // replaces this value when it begins.
        print("In Awake() of CountdownTimer");
        startTime = Time.time;
        print("Start Time is set to: " + startTime);
	}

    /// <summary>
    /// Looks up scene objects by tag and name, then sets up the matched level once, before the
    /// first OnGUI call. GameObject.Find and FindGameObjectWithTag return only active objects, so
    /// the tagged objects, the holders and the named characters must be active when this runs, or
    /// GetComponent is called on null.
    /// </summary>
    void Start() {
        Debug.Log("In start() of CountdownTimer");
        masterGameControllerChallengeLevels = GetComponent<MasterGameControllerChallengeLevels>();
        // The tag lookup returns one object; if several carry "ImageTarget", which one comes back
        // is not defined by the call.
        imageTarget = GameObject.FindGameObjectWithTag("ImageTarget").GetComponent<Transform>();
        h = imageTarget.GetComponent<DefaultTrackableEventHandler>();
        guiTimer = GameObject.Find("Timer").GetComponent<GUIText>();
        levelRoot = GameObject.FindGameObjectWithTag("Level").GetComponent<Transform>();
        // Leaves a 20% margin on every side. For example, on a 1280 by 720 screen the box is x
        // 256, y 144, width 768, height 432.
        readySetGoRect = new Rect(Screen.width*(0.20f), Screen.height*(0.20f), Screen.width*(3/5f), Screen.height*(3/5f));
        // ReadySetGo expects to begin at readyImg so that one run steps through all three images.
        promptImage = readyImg;

        //Level 7 settings
        if (levelRoot.name.ToString() == "Level7")
        {
            // The three level blocks test different names, so at most one runs. Level7 and Level8
            // differ only in which holders and characters they find; their layout tables and
            // scenario roll are identical.
            thisLevel = levelRoot.name.ToString();
            print("The level root is: " + thisLevel);
            // Holders are found while still active and then activated recursively, so every child
            // collider is on before the countdown decides which holders stay on.
            characterOne = GameObject.Find("ColliderHolder1").GetComponent<Transform>();
            characterTwo = GameObject.Find("ColliderHolder2").GetComponent<Transform>();
            characterThree = GameObject.Find("ColliderHolder3").GetComponent<Transform>();
            characterOne.gameObject.SetActiveRecursively(true);
            characterTwo.gameObject.SetActiveRecursively(true);
            characterThree.gameObject.SetActiveRecursively(true);

            // These names must match the scene exactly, including spaces, or Find returns null.
            charOne = GameObject.Find("The Manager").GetComponent<Transform>();
            charTwo = GameObject.Find("The Gossip").GetComponent<Transform>();
            charThree = GameObject.Find("The Slacker").GetComponent<Transform>();
            Debug.Log("Char One: " + charOne.name);
            Debug.Log("Char Two: " + charTwo.name);
            Debug.Log("Char Three " + charThree.name);
            // Transform.position returns a Vector3 copy, so changing x below moves nothing until
            // the copies are assigned back to the transforms.
            Vector3 charOnePos = charOne.position;
            Vector3 charTwoPos = charTwo.position;
            Vector3 charThreePos = charThree.position;

            Debug.Log("Char One Position BEFORE MOD: " + charOnePos);
            Debug.Log("Char Two Position BEFORE MOD: " + charTwoPos);
            Debug.Log("Char Three Position BEFORE MOD: " + charThreePos);

            //initialize 5 x positions for each character
            float[] charOnePositions = new float[5];
            // Entry i of the three tables together is layout i. For example, layout 0 puts char
            // one at x 0.53511, char two at 2.5525799 and char three at -2.50824.
            float[] charTwoPositions = new float[5];
            float[] charThreePositions = new float[5];

            charOnePositions[0] = 0.53511f;
            charOnePositions[1] = -1.34409f;
            charOnePositions[2] = 1.85184f;
            charOnePositions[3] = 0.81636f;
            charOnePositions[4] = -0.79437f;

            charTwoPositions[0] = 2.5525799f;
            charTwoPositions[1] = 1.6065899f;
            charTwoPositions[2] = -2.52255f;
            charTwoPositions[3] = -1.38483f;
            charTwoPositions[4] = -2.98278f;

            charThreePositions[0] = -2.50824f;
            charThreePositions[1] = -1.1148f;
            charThreePositions[2] = -0.37335f;
            charThreePositions[3] = 1.64646f;
            charThreePositions[4] = 0.39366f;

            // 31 primes. Random.Range with int bounds excludes the upper bound, so the index runs
            // from 0 to 30 and every prime can be picked.
            int[] primes = {2, 3, 5, 7, 11, 13, 17, 19, 23, 29, 31, 37, 41, 43, 47, 53, 59, 61, 67, 71, 73, 79, 83, 89, 97, 101, 103, 107, 109, 113, 127};
            // Only its Length is used. The value 5 gives scenario indexes 0 to 4, one per switch
            // case.
            int[] charScenarios = { 0, 1, 2, 3, 4 };

            // The index comes from the current generator state, and then Random.seed replaces that
            // state. The roll below is therefore fully determined by which of the 31 primes was
            // picked.
            Random.seed = primes[Random.Range(0, primes.Length)];

            // An int from 0 to 4 inclusive, since the int overload excludes 5.
            int theChosenOne = Random.Range(0, charScenarios.Length);

            //playerPref doesnt exist yet, create one
            if (!PlayerPrefs.HasKey("currScenario"))
            {
                // On the first run the roll is saved unchanged; reading it back returns the same
                // value, so theChosenOne stays as rolled.
                Debug.Log("No playerPref exists, creating one");
                PlayerPrefs.SetInt("currScenario", theChosenOne);
                int newScenario = PlayerPrefs.GetInt("currScenario");
                theChosenOne = newScenario;
            }
            //if playerPref does exist, we need to check that we aren't using the same value
            else 
            {
                // The layout used by the last run of any of Level7, Level8 or Level9, since all
                // three share this key.
                int prefCheck = PlayerPrefs.GetInt("currScenario");
                Debug.Log("PlayerPref exists: " + prefCheck + "... setting currScenario to the stored value");

                // Rerolls until the result differs from the stored layout. For example, if 2 is
                // stored and 2 is rolled, the loop reseeds and rolls again; a 4 ends the loop. A
                // stored value outside 0 to 4 can never match, so the first roll stands.
                while (theChosenOne == prefCheck)
                {
                    Debug.Log("Forcing Reroll");
                    // Inside the loop the value is reseeded and rerolled exactly as on entry.
                    Random.seed = primes[Random.Range(0, primes.Length)];
                    theChosenOne = Random.Range(0, charScenarios.Length);
                }
                // This run's layout is stored, so the next run differs from it.
                PlayerPrefs.SetInt("currScenario", theChosenOne);
            }
            // Logs the layout index that the switch below applies.
            Debug.Log("CURRENT SCENARIO: " + theChosenOne);

            // Only x changes. y and z keep the scene values read into the copies above. For
            // example, case 3 moves char one to x 0.81636, char two to -1.38483 and char three to
            // 1.64646.
            switch (theChosenOne)
            {
                case 0:
                    Debug.Log("CASE 0");
                    charOnePos.x = charOnePositions[0];
                    charTwoPos.x = charTwoPositions[0];
                    charThreePos.x = charThreePositions[0];
                    Debug.Log("1X: " + charOnePos.x);
                    Debug.Log("2X: " + charTwoPos.x);
                    Debug.Log("3X: " + charThreePos.x);
                    break;
                case 1:
                    Debug.Log("CASE 1");
                    charOnePos.x = charOnePositions[1];
                    charTwoPos.x = charTwoPositions[1];
                    charThreePos.x = charThreePositions[1];
                    Debug.Log("1X: " + charOnePos.x);
                    Debug.Log("2X: " + charTwoPos.x);
                    Debug.Log("3X: " + charThreePos.x);
                    break;
                case 2:
                    Debug.Log("CASE 2");
                    charOnePos.x = charOnePositions[2];
                    charTwoPos.x = charTwoPositions[2];
                    charThreePos.x = charThreePositions[2];
                    Debug.Log("1X: " + charOnePos.x);
                    Debug.Log("2X: " + charTwoPos.x);
                    Debug.Log("3X: " + charThreePos.x);
                    break;
                case 3:
                    Debug.Log("CASE 3");
                    charOnePos.x = charOnePositions[3];
                    charTwoPos.x = charTwoPositions[3];
                    charThreePos.x = charThreePositions[3];
                    Debug.Log("1X: " + charOnePos.x);
                    Debug.Log("2X: " + charTwoPos.x);
                    Debug.Log("3X: " + charThreePos.x);
                    break;
                case 4:
                    Debug.Log("CASE 4");
                    charOnePos.x = charOnePositions[4];
                    charTwoPos.x = charTwoPositions[4];
                    charThreePos.x = charThreePositions[4];
                    Debug.Log("1X: " + charOnePos.x);
                    Debug.Log("2X: " + charTwoPos.x);
                    Debug.Log("3X: " + charThreePos.x);
                    break;
            }

            

            Debug.Log("CHAR 1 POSITION: " + charOnePos.x + ", " + charOnePos.y + ", " + charOnePos.z);
            Debug.Log("CHAR 2 POSITION: " + charTwoPos.x + ", " + charTwoPos.y + ", " + charTwoPos.z);
            Debug.Log("CHAR 3 POSITION: " + charThreePos.x + ", " + charThreePos.y + ", " + charThreePos.z);

            Debug.Log("SETTING CHAR 1 POSITION VALUE: " + charOnePos);
            Debug.Log("SETTING CHAR 2 POSITION VALUE: " + charTwoPos);
            Debug.Log("SETTING CHAR 3 POSITION VALUE: " + charThreePos);

            // Writing the edited copies back is what actually moves the characters.
            charOne.position = charOnePos;
            charTwo.position = charTwoPos;
            charThree.position = charThreePos;
            

            Debug.Log("Char One X Position AFTER MOD: " + charOne.position.x);
            Debug.Log("Char Two X Position AFTER MOD: " + charTwo.position.x);
            Debug.Log("Char Three X Position AFTER MOD: " + charThree.position.x);

            Debug.Log("Char One Position AFTER MOD: " + charOne.position);
            Debug.Log("Char Two Position AFTER MOD: " + charTwo.position);
            Debug.Log("Char Three Position AFTER MOD: " + charThree.position);

            // Only each character object's own Renderer is switched off; renderers on its children
            // are not touched. OnGUI turns char one back on once the marker is found and the
            // prompt is running.
            charOne.renderer.enabled = false;
            charTwo.renderer.enabled = false;
            charThree.renderer.enabled = false;

            // Char one starts as the active window. Because of this, the first-window block in the
            // countdown, which needs charOneActive to be false, does not fire at the start.
            charOneActive = true;
            charTwoActive = false;
            charThreeActive = false; 
            checkedCharOne = false;
            checkedCharTwo = false;
            checkedCharThree = false;

            // Lets OnGUI's pre-countdown branch choose the three-character path.
            level7 = true;
        }

        //Level 8 settings
        if (levelRoot.name.ToString() == "Level8")
        {
            // Same steps as Level7, but with holders 4 to 6 and three other characters. It writes
            // the same currScenario key, so Level7 and Level8 runs avoid each other's last layout
            // as well as their own.
            thisLevel = levelRoot.name.ToString();
            print("The level root is: " + thisLevel);
            // Holders 4 to 6 are held in the characterOne to characterThree fields, so the
            // countdown code for three characters works for this level unchanged.
            characterOne = GameObject.Find("ColliderHolder4").GetComponent<Transform>();
            characterTwo = GameObject.Find("ColliderHolder5").GetComponent<Transform>();
            characterThree = GameObject.Find("ColliderHolder6").GetComponent<Transform>();
            characterOne.gameObject.SetActiveRecursively(true);
            characterTwo.gameObject.SetActiveRecursively(true);
            characterThree.gameObject.SetActiveRecursively(true);

            // These three become charOne to charThree here, and charFour to charSix in Level9.
            charOne = GameObject.Find("The Geek").GetComponent<Transform>();
            charTwo = GameObject.Find("The HR Rep").GetComponent<Transform>();
            charThree = GameObject.Find("The CEO").GetComponent<Transform>();
            Debug.Log("Char One: " + charOne.name);
            Debug.Log("Char Two: " + charTwo.name);
            Debug.Log("Char Three " + charThree.name);
            Vector3 charOnePos = charOne.position;
            Vector3 charTwoPos = charTwo.position;
            Vector3 charThreePos = charThree.position;

            Debug.Log("Char One Position BEFORE MOD: " + charOnePos);
            Debug.Log("Char Two Position BEFORE MOD: " + charTwoPos);
            Debug.Log("Char Three Position BEFORE MOD: " + charThreePos);

            //initialize 5 x positions for each character
            float[] charOnePositions = new float[5];
            float[] charTwoPositions = new float[5];
            float[] charThreePositions = new float[5];

            // Same values as the Level7 tables, so layout i puts these three characters at the x
            // positions where Level7 puts its three.
            charOnePositions[0] = 0.53511f;
            charOnePositions[1] = -1.34409f;
            charOnePositions[2] = 1.85184f;
            charOnePositions[3] = 0.81636f;
            charOnePositions[4] = -0.79437f;

            charTwoPositions[0] = 2.5525799f;
            charTwoPositions[1] = 1.6065899f;
            charTwoPositions[2] = -2.52255f;
            charTwoPositions[3] = -1.38483f;
            charTwoPositions[4] = -2.98278f;

            charThreePositions[0] = -2.50824f;
            charThreePositions[1] = -1.1148f;
            charThreePositions[2] = -0.37335f;
            charThreePositions[3] = 1.64646f;
            charThreePositions[4] = 0.39366f;

            int[] primes = { 2, 3, 5, 7, 11, 13, 17, 19, 23, 29, 31, 37, 41, 43, 47, 53, 59, 61, 67, 71, 73, 79, 83, 89, 97, 101, 103, 107, 109, 113, 127 };
            int[] charScenarios = { 0, 1, 2, 3, 4 };

            // Same prime reseed as in Level7: the roll that follows depends only on the prime
            // picked.
            Random.seed = primes[Random.Range(0, primes.Length)];

            int theChosenOne = Random.Range(0, charScenarios.Length);

            //playerPref doesnt exist yet, create one
            if (!PlayerPrefs.HasKey("currScenario"))
            {
                Debug.Log("No playerPref exists, creating one");
                PlayerPrefs.SetInt("currScenario", theChosenOne);
                int newScenario = PlayerPrefs.GetInt("currScenario");
                theChosenOne = newScenario;
            }
            //if playerPref does exist, we need to check that we aren't using the same value
            else
            {
                int prefCheck = PlayerPrefs.GetInt("currScenario");
                Debug.Log("PlayerPref exists: " + prefCheck + "... setting currScenario to the stored value");

                // Rerolls until the result differs from the layout stored by the last run of any
                // level; the first roll stands if they already differ.
                while (theChosenOne == prefCheck)
                {
                    Debug.Log("Forcing Reroll");
                    Random.seed = primes[Random.Range(0, primes.Length)];
                    theChosenOne = Random.Range(0, charScenarios.Length);
                }
                // This run's layout is stored, so the next run differs from it.
                PlayerPrefs.SetInt("currScenario", theChosenOne);
            }

            Debug.Log("CURRENT SCENARIO: " + theChosenOne);

            // As in Level7, only x is replaced, and y and z keep their scene values.
            switch (theChosenOne)
            {
                case 0:
                    Debug.Log("CASE 0");
                    charOnePos.x = charOnePositions[0];
                    charTwoPos.x = charTwoPositions[0];
                    charThreePos.x = charThreePositions[0];
                    Debug.Log("1X: " + charOnePos.x);
                    Debug.Log("2X: " + charTwoPos.x);
                    Debug.Log("3X: " + charThreePos.x);
                    break;
                case 1:
                    Debug.Log("CASE 1");
                    charOnePos.x = charOnePositions[1];
                    charTwoPos.x = charTwoPositions[1];
                    charThreePos.x = charThreePositions[1];
                    Debug.Log("1X: " + charOnePos.x);
                    Debug.Log("2X: " + charTwoPos.x);
                    Debug.Log("3X: " + charThreePos.x);
                    break;
                case 2:
                    Debug.Log("CASE 2");
                    charOnePos.x = charOnePositions[2];
                    charTwoPos.x = charTwoPositions[2];
                    charThreePos.x = charThreePositions[2];
                    Debug.Log("1X: " + charOnePos.x);
                    Debug.Log("2X: " + charTwoPos.x);
                    Debug.Log("3X: " + charThreePos.x);
                    break;
                case 3:
                    Debug.Log("CASE 3");
                    charOnePos.x = charOnePositions[3];
                    charTwoPos.x = charTwoPositions[3];
                    charThreePos.x = charThreePositions[3];
                    Debug.Log("1X: " + charOnePos.x);
                    Debug.Log("2X: " + charTwoPos.x);
                    Debug.Log("3X: " + charThreePos.x);
                    break;
                case 4:
                    Debug.Log("CASE 4");
                    charOnePos.x = charOnePositions[4];
                    charTwoPos.x = charTwoPositions[4];
                    charThreePos.x = charThreePositions[4];
                    Debug.Log("1X: " + charOnePos.x);
                    Debug.Log("2X: " + charTwoPos.x);
                    Debug.Log("3X: " + charThreePos.x);
                    break;
            }



            Debug.Log("CHAR 1 POSITION: " + charOnePos.x + ", " + charOnePos.y + ", " + charOnePos.z);
            Debug.Log("CHAR 2 POSITION: " + charTwoPos.x + ", " + charTwoPos.y + ", " + charTwoPos.z);
            Debug.Log("CHAR 3 POSITION: " + charThreePos.x + ", " + charThreePos.y + ", " + charThreePos.z);

            Debug.Log("SETTING CHAR 1 POSITION VALUE: " + charOnePos);
            Debug.Log("SETTING CHAR 2 POSITION VALUE: " + charTwoPos);
            Debug.Log("SETTING CHAR 3 POSITION VALUE: " + charThreePos);

            // The copies have to be assigned back for the move to take effect.
            charOne.position = charOnePos;
            charTwo.position = charTwoPos;
            charThree.position = charThreePos;


            Debug.Log("Char One X Position AFTER MOD: " + charOne.position.x);
            Debug.Log("Char Two X Position AFTER MOD: " + charTwo.position.x);
            Debug.Log("Char Three X Position AFTER MOD: " + charThree.position.x);

            Debug.Log("Char One Position AFTER MOD: " + charOne.position);
            Debug.Log("Char Two Position AFTER MOD: " + charTwo.position);
            Debug.Log("Char Three Position AFTER MOD: " + charThree.position);

            // Hidden until the marker is found while the prompt is running.
            charOne.renderer.enabled = false;
            charTwo.renderer.enabled = false;
            charThree.renderer.enabled = false;

            // Char one's window is marked current from the start, as in Level7.
            charOneActive = true;
            charTwoActive = false;
            charThreeActive = false;
            checkedCharOne = false;
            checkedCharTwo = false;
            checkedCharThree = false;

            // Selects the three-character path in OnGUI's pre-countdown logic.
            level8 = true;
        }

        //Level 9 settings
        if (levelRoot.name.ToString() == "Level9")
        {
            // Uses all six holders and all six characters from Level7 and Level8 at once.
            thisLevel = levelRoot.name.ToString();
            print("The level root is: " + thisLevel);

            characterOne = GameObject.Find("ColliderHolder1").GetComponent<Transform>();
            characterTwo = GameObject.Find("ColliderHolder2").GetComponent<Transform>();
            characterThree = GameObject.Find("ColliderHolder3").GetComponent<Transform>();
            characterFour = GameObject.Find("ColliderHolder4").GetComponent<Transform>();
            characterFive = GameObject.Find("ColliderHolder5").GetComponent<Transform>();
            characterSix = GameObject.Find("ColliderHolder6").GetComponent<Transform>();

            // All six holders are switched on here; the first countdown window switches off all
            // but holder one.
            characterOne.gameObject.SetActiveRecursively(true);
            characterTwo.gameObject.SetActiveRecursively(true);
            characterThree.gameObject.SetActiveRecursively(true);
            characterFour.gameObject.SetActiveRecursively(true);
            characterFive.gameObject.SetActiveRecursively(true);
            characterSix.gameObject.SetActiveRecursively(true);

            // Char one to three are the Level7 characters, and char four to six are the Level8
            // characters.
            charOne = GameObject.Find("The Manager").GetComponent<Transform>();
            charTwo = GameObject.Find("The Gossip").GetComponent<Transform>();
            charThree = GameObject.Find("The Slacker").GetComponent<Transform>();
            charFour = GameObject.Find("The Geek").GetComponent<Transform>();
            charFive = GameObject.Find("The HR Rep").GetComponent<Transform>();
            charSix = GameObject.Find("The CEO").GetComponent<Transform>();

            Debug.Log("Char One: " + charOne.name);
            Debug.Log("Char Two: " + charTwo.name);
            Debug.Log("Char Three " + charThree.name);
            Debug.Log("Char Four: " + charFour.name);
            Debug.Log("Char Five: " + charFive.name);
            Debug.Log("Char Six " + charSix.name);
            // Copies again; nothing moves until they are assigned back after the switch.
            Vector3 charOnePos = charOne.position;
            Vector3 charTwoPos = charTwo.position;
            Vector3 charThreePos = charThree.position;
            Vector3 charFourPos = charFour.position;
            Vector3 charFivePos = charFive.position;
            Vector3 charSixPos = charSix.position;

            Debug.Log("Char One Position BEFORE MOD: " + charOnePos);
            Debug.Log("Char Two Position BEFORE MOD: " + charTwoPos);
            Debug.Log("Char Three Position BEFORE MOD: " + charThreePos);
            Debug.Log("Char Four Position BEFORE MOD: " + charFourPos);
            Debug.Log("Char Five Position BEFORE MOD: " + charFivePos);
            Debug.Log("Char Six Position BEFORE MOD: " + charSixPos);

            //initialize 5 x positions for each character
            float[] charOnePositions = new float[5];
            // Five x positions per character, one per layout, exactly as in the other levels.
            float[] charTwoPositions = new float[5];
            float[] charThreePositions = new float[5];
            float[] charFourPositions = new float[5];
            float[] charFivePositions = new float[5];
            float[] charSixPositions = new float[5];

            // The first three tables repeat the Level7 and Level8 values.
            charOnePositions[0] = 0.53511f;
            charOnePositions[1] = -1.34409f;
            charOnePositions[2] = 1.85184f;
            charOnePositions[3] = 0.81636f;
            charOnePositions[4] = -0.79437f;

            charTwoPositions[0] = 2.5525799f;
            charTwoPositions[1] = 1.6065899f;
            charTwoPositions[2] = -2.52255f;
            charTwoPositions[3] = -1.38483f;
            charTwoPositions[4] = -2.98278f;

            charThreePositions[0] = -2.50824f;
            charThreePositions[1] = -1.1148f;
            charThreePositions[2] = -0.37335f;
            charThreePositions[3] = 1.64646f;
            charThreePositions[4] = 0.39366f;

            // Each entry of the fourth, fifth and sixth tables is the negative of the same entry
            // in the first, second and third. For example, in layout 0 char one is at 0.53511 and
            // char four at -0.53511.
            charFourPositions[0] = -0.53511f;
            charFourPositions[1] = 1.34409f;
            charFourPositions[2] = -1.85184f;
            charFourPositions[3] = -0.81636f;
            charFourPositions[4] = 0.79437f;

            charFivePositions[0] = -2.5525799f;
            charFivePositions[1] = -1.6065899f;
            charFivePositions[2] = 2.52255f;
            charFivePositions[3] = 1.38483f;
            charFivePositions[4] = 2.98278f;

            charSixPositions[0] = 2.50824f;
            charSixPositions[1] = 1.1148f;
            charSixPositions[2] = 0.37335f;
            charSixPositions[3] = -1.64646f;
            charSixPositions[4] = -0.39366f;

            // Same 31 primes and five scenarios as the other levels.
            int[] primes = { 2, 3, 5, 7, 11, 13, 17, 19, 23, 29, 31, 37, 41, 43, 47, 53, 59, 61, 67, 71, 73, 79, 83, 89, 97, 101, 103, 107, 109, 113, 127 };
            int[] charScenarios = { 0, 1, 2, 3, 4 };

            // Reseeding makes the roll depend only on which prime is drawn.
            Random.seed = primes[Random.Range(0, primes.Length)];

            int theChosenOne = Random.Range(0, charScenarios.Length);

            //playerPref doesnt exist yet, create one
            if (!PlayerPrefs.HasKey("currScenario"))
            {
                Debug.Log("No playerPref exists, creating one");
                PlayerPrefs.SetInt("currScenario", theChosenOne);
                int newScenario = PlayerPrefs.GetInt("currScenario");
                theChosenOne = newScenario;
            }
            //if playerPref does exist, we need to check that we aren't using the same value
            else
            {
                int prefCheck = PlayerPrefs.GetInt("currScenario");
                Debug.Log("PlayerPref exists: " + prefCheck + "... setting currScenario to the stored value");

                // Rerolls until the result differs from the last stored layout.
                while (theChosenOne == prefCheck)
                {
                    Debug.Log("Forcing Reroll");
                    Random.seed = primes[Random.Range(0, primes.Length)];
                    theChosenOne = Random.Range(0, charScenarios.Length);
                }
                // This run's layout is stored, so the next run differs from it.
                PlayerPrefs.SetInt("currScenario", theChosenOne);
            }
            // Logs the layout index that the switch applies.
            Debug.Log("CURRENT SCENARIO: " + theChosenOne);


            // All six characters take entry i of their own table; y and z stay as read from the
            // scene.
            switch (theChosenOne)
            {
                case 0:
                    Debug.Log("CASE 0");
                    charOnePos.x = charOnePositions[0];
                    charTwoPos.x = charTwoPositions[0];
                    charThreePos.x = charThreePositions[0];
                    charFourPos.x = charFourPositions[0];
                    charFivePos.x = charFivePositions[0];
                    charSixPos.x = charSixPositions[0];
                    Debug.Log("1X: " + charOnePos.x);
                    Debug.Log("2X: " + charTwoPos.x);
                    Debug.Log("3X: " + charThreePos.x);
                    Debug.Log("4X: " + charFourPos.x);
                    Debug.Log("5X: " + charFivePos.x);
                    Debug.Log("6X: " + charSixPos.x);
                    break;
                case 1:
                    Debug.Log("CASE 1");
                    charOnePos.x = charOnePositions[1];
                    charTwoPos.x = charTwoPositions[1];
                    charThreePos.x = charThreePositions[1];
                    charFourPos.x = charFourPositions[1];
                    charFivePos.x = charFivePositions[1];
                    charSixPos.x = charSixPositions[1];
                    Debug.Log("1X: " + charOnePos.x);
                    Debug.Log("2X: " + charTwoPos.x);
                    Debug.Log("3X: " + charThreePos.x);
                    Debug.Log("4X: " + charFourPos.x);
                    Debug.Log("5X: " + charFivePos.x);
                    Debug.Log("6X: " + charSixPos.x);
                    break;
                case 2:
                    Debug.Log("CASE 2");
                    charOnePos.x = charOnePositions[2];
                    charTwoPos.x = charTwoPositions[2];
                    charThreePos.x = charThreePositions[2];
                    charFourPos.x = charFourPositions[2];
                    charFivePos.x = charFivePositions[2];
                    charSixPos.x = charSixPositions[2];
                    Debug.Log("1X: " + charOnePos.x);
                    Debug.Log("2X: " + charTwoPos.x);
                    Debug.Log("3X: " + charThreePos.x);
                    Debug.Log("4X: " + charFourPos.x);
                    Debug.Log("5X: " + charFivePos.x);
                    Debug.Log("6X: " + charSixPos.x);
                    break;
                case 3:
                    Debug.Log("CASE 3");
                    charOnePos.x = charOnePositions[3];
                    charTwoPos.x = charTwoPositions[3];
                    charThreePos.x = charThreePositions[3];
                    charFourPos.x = charFourPositions[3];
                    charFivePos.x = charFivePositions[3];
                    charSixPos.x = charSixPositions[3];
                    Debug.Log("1X: " + charOnePos.x);
                    Debug.Log("2X: " + charTwoPos.x);
                    Debug.Log("3X: " + charThreePos.x);
                    Debug.Log("4X: " + charFourPos.x);
                    Debug.Log("5X: " + charFivePos.x);
                    Debug.Log("6X: " + charSixPos.x);
                    break;
                case 4:
                    Debug.Log("CASE 4");
                    charOnePos.x = charOnePositions[4];
                    charTwoPos.x = charTwoPositions[4];
                    charThreePos.x = charThreePositions[4];
                    charFourPos.x = charFourPositions[4];
                    charFivePos.x = charFivePositions[4];
                    charSixPos.x = charSixPositions[4];
                    Debug.Log("1X: " + charOnePos.x);
                    Debug.Log("2X: " + charTwoPos.x);
                    Debug.Log("3X: " + charThreePos.x);
                    Debug.Log("4X: " + charFourPos.x);
                    Debug.Log("5X: " + charFivePos.x);
                    Debug.Log("6X: " + charSixPos.x);
                    break;
            }

            Debug.Log("CHAR 1 POSITION: " + charOnePos.x + ", " + charOnePos.y + ", " + charOnePos.z);
            Debug.Log("CHAR 2 POSITION: " + charTwoPos.x + ", " + charTwoPos.y + ", " + charTwoPos.z);
            Debug.Log("CHAR 3 POSITION: " + charThreePos.x + ", " + charThreePos.y + ", " + charThreePos.z);
            Debug.Log("CHAR 4 POSITION: " + charFourPos.x + ", " + charFourPos.y + ", " + charFourPos.z);
            Debug.Log("CHAR 5 POSITION: " + charFivePos.x + ", " + charFivePos.y + ", " + charFivePos.z);
            Debug.Log("CHAR 6 POSITION: " + charSixPos.x + ", " + charSixPos.y + ", " + charSixPos.z);

            Debug.Log("SETTING CHAR 1 POSITION VALUE: " + charOnePos);
            Debug.Log("SETTING CHAR 2 POSITION VALUE: " + charTwoPos);
            Debug.Log("SETTING CHAR 3 POSITION VALUE: " + charThreePos);
            Debug.Log("SETTING CHAR 4 POSITION VALUE: " + charFourPos);
            Debug.Log("SETTING CHAR 5 POSITION VALUE: " + charFivePos);
            Debug.Log("SETTING CHAR 6 POSITION VALUE: " + charSixPos);

            // Assigning the copies back moves all six characters.
            charOne.position = charOnePos;
            charTwo.position = charTwoPos;
            charThree.position = charThreePos;
            charFour.position = charFourPos;
            charFive.position = charFivePos;
            charSix.position = charSixPos;


            Debug.Log("Char One X Position AFTER MOD: " + charOne.position.x);
            Debug.Log("Char Two X Position AFTER MOD: " + charTwo.position.x);
            Debug.Log("Char Three X Position AFTER MOD: " + charThree.position.x);
            Debug.Log("Char Four X Position AFTER MOD: " + charFour.position.x);
            Debug.Log("Char Five X Position AFTER MOD: " + charFive.position.x);
            Debug.Log("Char Six X Position AFTER MOD: " + charSix.position.x);

            Debug.Log("Char One Position AFTER MOD: " + charOne.position);
            Debug.Log("Char Two Position AFTER MOD: " + charTwo.position);
            Debug.Log("Char Three Position AFTER MOD: " + charThree.position);
            Debug.Log("Char Four Position AFTER MOD: " + charFour.position);
            Debug.Log("Char Five Position AFTER MOD: " + charFive.position);
            Debug.Log("Char Six Position AFTER MOD: " + charSix.position);

            // All six are hidden until the marker is seen while the prompt is running.
            charOne.renderer.enabled = false;
            charTwo.renderer.enabled = false;
            charThree.renderer.enabled = false;
            charFour.renderer.enabled = false;
            charFive.renderer.enabled = false;
            charSix.renderer.enabled = false;

            // Char one starts as the current window, so the first Level9 window block does not
            // fire at the start.
            charOneActive = true;
            charTwoActive = false;
            charThreeActive = false;
            charFourActive = false;
            charFiveActive = false;
            charSixActive = false;

            // Cleared here; only checkedCharOne is set again later, in the first Level9 window.
            checkedCharOne = false;
            checkedCharTwo = false;
            checkedCharThree = false;
            checkedCharFour = false;
            checkedCharFive = false;
            checkedCharSix = false;

            // Selects the six-character path in OnGUI's pre-countdown logic.
            level9 = true;
        }
        // Still the field's initial value, since the countdown has not started.
        print("TIME REMAINING: " + timeRemaining);
    }

    /// <summary>
    /// Drives the prompt, the countdown and the character windows. Unity can call OnGUI several
    /// times per frame, once per GUI event, so one-time steps are guarded by flags and the time is
    /// recomputed from Time.time on each call.
    /// </summary>
    void OnGUI() {
        // The skin must be set on each call because GUI.skin applies only to drawing within the
        // current OnGUI call.
        GUI.skin = skin;

        // Sets isLaunching on every call until the prompt finishes. The countdown clears it, and
        // since hideReadySetGo becomes true together with startTimer, it is not set again
        // afterwards.
        if (!hideReadySetGo)
        {
            masterGameControllerChallengeLevels.isLaunching = true;
        }

        // Pre-countdown phase: decides what is visible while waiting for, or running, the prompt.
        if (!startTimer)
        {
            // The prompt is drawn only while ReadySetGo is marked running and the marker is
            // currently found.
            if (h.showFound && shownReadySetGo)
            {
                // A tutorial only suppresses the drawing. A ReadySetGo already running keeps
                // counting down underneath it.
                if (!hideReadySetGo && !masterGameControllerChallengeLevels.showTutorial)
                {
                    GUI.DrawTexture(readySetGoRect, promptImage);
                }
                // Levels other than 9 have only three characters assigned, so only those three are
                // touched.
                if (level9 == false)
                {
                    // Shows char one as a preview and hides the rest, once for the component's
                    // lifetime because fixedVisibility is never cleared.
                    if (!fixedVisibility)
                    {
                        print("Fixing visibility for NON level 9");
                        charOne.renderer.enabled = true;
                        charTwo.renderer.enabled = false;
                        charThree.renderer.enabled = false;
                        fixedVisibility = true;
                    }
                }
                else
                {
                    if (!fixedVisibility)
                    {
                        print("Fixing visibility for level 9");
                        charOne.renderer.enabled = true;
                        charTwo.renderer.enabled = false;
                        charThree.renderer.enabled = false;
                        charFour.renderer.enabled = false;
                        charFive.renderer.enabled = false;
                        charSix.renderer.enabled = false;
                        fixedVisibility = true;
                    }
                }
            }

            // Runs on every call while the marker is lost, so characters cannot stay visible
            // without it. Holders are left as they are.
            if (!h.showFound)
            {
                if (level9 == false)
                {
                    charOne.renderer.enabled = false;
                    charTwo.renderer.enabled = false;
                    charThree.renderer.enabled = false;
                }
                else
                {
                    charOne.renderer.enabled = false;
                    charTwo.renderer.enabled = false;
                    charThree.renderer.enabled = false;
                    charFour.renderer.enabled = false;
                    charFive.renderer.enabled = false;
                    charSix.renderer.enabled = false;
                }

            }
        }  

        // The prompt coroutine is started at most once per sighting of the marker and waits for
        // any tutorial to close. shownReadySetGo blocks a second start while one is already
        // running, and hideReadySetGo any start once the prompt has finished.
        if (!shownReadySetGo && !hideReadySetGo && h.showFound && !masterGameControllerChallengeLevels.showTutorial)
        {
            // Logs the start of the prompt coroutine.
            Debug.Log("STARTING COROUTINE FOR THE READY SET GO");
            StartCoroutine("ReadySetGo");
            // Set immediately after the start so that later OnGUI calls in the same frame see it
            // and do not start a second copy.
            shownReadySetGo = true;
        }
        //we lost the imageTarget or poofed it away before the stupid timer ran out
        else if (shownReadySetGo && !h.showFound)
        {
            // StopCoroutine with a string stops only coroutines started with the same string
            // overload, which is why the start above passes the method name.
            Debug.Log("STOPPING READY SET GO COROUTINE");
            StopCoroutine("ReadySetGo");
            // Resetting to readyImg makes the next sighting of the marker restart the prompt from
            // Ready.
            promptImage = readyImg;
            // Clearing the flag lets the start branch fire again when the marker is found.
            shownReadySetGo = false;
        }

        // Countdown phase, entered on the call after ReadySetGo sets startTimer.
        if (startTimer) {
            if (masterGameControllerChallengeLevels.isLaunching)
            {
                // Tells the controller the launch is over; only clears the flag when it is set.
                masterGameControllerChallengeLevels.isLaunching = false;
            }

            //starts at 0
            if (!setupStartTime)
            {
                // Captured on the first countdown call. For example, if ReadySetGo finishes at
                // Time.time 12.4, startTime becomes 12.4.
                startTime = Time.time;
                setupStartTime = true;
            }
                // With countDownSeconds 60 and startTime 12.4: at 12.9 guiTime is 0.5 and the
                // ceiling of 59.5 gives 60; at 71.9 it gives 1; at 72.4 it gives 0 and the round
                // ends.
                guiTime = Time.time - startTime;
                timeRemaining = Mathf.CeilToInt(countDownSeconds - guiTime);

            // The three-character path, taken for Level7, Level8 and any thisLevel that is not
            // "Level9".
            if (thisLevel != "Level9")
            {
                // Every call syncs visibility: the current character is shown and its holder
                // reactivated while the marker is found. Otherwise only its renderer is switched
                // off, and the holder stays as the window switch left it.
                if (h.showFound && charOneActive)
                {
                    charOne.renderer.enabled = true;
                    characterOne.gameObject.SetActiveRecursively(true);
                }
                else
                {
                    charOne.renderer.enabled = false;
                }
                if (h.showFound && charTwoActive)
                {
                    charTwo.renderer.enabled = true;
                    characterTwo.gameObject.SetActiveRecursively(true);
                }
                else
                {
                    charTwo.renderer.enabled = false;
                }
                if (h.showFound && charThreeActive)
                {
                    charThree.renderer.enabled = true;
                    characterThree.gameObject.SetActiveRecursively(true);
                }
                else
                {
                    charThree.renderer.enabled = false;
                }

                //TIME REMAINING 59 seconds
                if (timeRemaining > 40 && !charOneActive)
                {
                    // Window above 40 seconds. It fires only if charOneActive has become false,
                    // because Start already set it. The displayMinutes written here is recomputed
                    // below before it is used.
                    displayMinutes = 1;
                    characterOne.gameObject.SetActiveRecursively(true);
                    characterTwo.gameObject.SetActiveRecursively(false);
                    characterThree.gameObject.SetActiveRecursively(false);

                    charOne.renderer.enabled = true;
                    charTwo.renderer.enabled = false;
                    charThree.renderer.enabled = false;
                    
                    charTwoActive = false;
                    charThreeActive = false;
                    charOneActive = true;
                }

                //TIME REMAINING 39 seconds
                if (timeRemaining > 20 && timeRemaining < 40 && !charTwoActive)
                {
                    // Window from 21 to 39. At exactly 40 neither this block nor the previous one
                    // fires, so char one stays on; for example, 40 keeps char one and 39 switches
                    // to char two.
                    characterOne.gameObject.SetActiveRecursively(false);
                    characterTwo.gameObject.SetActiveRecursively(true);
                    characterThree.gameObject.SetActiveRecursively(false);

                    charOne.renderer.enabled = false;
                    charTwo.renderer.enabled = true;
                    charThree.renderer.enabled = false;

                    charOneActive = false;
                    charThreeActive = false;
                    charTwoActive = true;
                }
 
                //TIME REMAINING 19 seconds
                if (timeRemaining > 0 && timeRemaining < 20 && !charThreeActive)
                {
                    // Window from 1 to 19. At exactly 20 char two stays on, and the switch happens
                    // at 19.
                    characterOne.gameObject.SetActiveRecursively(false);
                    characterTwo.gameObject.SetActiveRecursively(false);
                    characterThree.gameObject.SetActiveRecursively(true);

                    charOne.renderer.enabled = false;
                    charTwo.renderer.enabled = false;
                    charThree.renderer.enabled = true;

                    charOneActive = false;
                    charTwoActive = false;
                    charThreeActive = true;
                }


                // Clamps a negative or zero count to 0, so the display reads "0:00".
                if (timeRemaining < 1)
                {
                    timeRemaining = 0;
                    print("Time is up!");
                    charOneActive = false;
                    charTwoActive = false;
                    charThreeActive = false;
                    charOne.renderer.enabled = false;
                    charTwo.renderer.enabled = false;
                    charThree.renderer.enabled = false;
                    // Only holder three is switched off here; holders one and two are switched off
                    // by the third window's switch.
                    characterThree.gameObject.SetActiveRecursively(false);
                    //FINAL SCORING
                    StartCoroutine(masterGameControllerChallengeLevels.ScoreSummary());
                    // hideReadySetGo is already true from ReadySetGo, and setting it again keeps
                    // the prompt from restarting. Clearing startTimer stops this branch on the
                    // next call, so ScoreSummary starts only once.
                    hideReadySetGo = true;
                    startTimer = false;
                }
            }

            //LEVEL 9 CHARACTER VISIBILITY
            if (thisLevel == "Level9")
            {
                // Same per-call visibility sync as the three-character path, applied to all six
                // characters.
                if (h.showFound && charOneActive)
                {
                    charOne.renderer.enabled = true;
                    characterOne.gameObject.SetActiveRecursively(true);
                }
                else
                {
                    charOne.renderer.enabled = false;
                }
                if (h.showFound && charTwoActive)
                {
                    charTwo.renderer.enabled = true;
                    characterTwo.gameObject.SetActiveRecursively(true);
                }
                else
                {
                    charTwo.renderer.enabled = false;
                }
                if (h.showFound && charThreeActive)
                {
                    charThree.renderer.enabled = true;
                    characterThree.gameObject.SetActiveRecursively(true);
                }
                else
                {
                    charThree.renderer.enabled = false;
                }
                if (h.showFound && charFourActive)
                {
                    charFour.renderer.enabled = true;
                    characterFour.gameObject.SetActiveRecursively(true);
                }
                else
                {
                    charFour.renderer.enabled = false;
                }
                if (h.showFound && charFiveActive)
                {
                    charFive.renderer.enabled = true;
                    characterFive.gameObject.SetActiveRecursively(true);
                }
                else
                {
                    charFive.renderer.enabled = false;
                }
                if (h.showFound && charSixActive)
                {
                    charSix.renderer.enabled = true;
                    characterSix.gameObject.SetActiveRecursively(true);
                }
                else
                {
                    charSix.renderer.enabled = false;
                }

                //TIME REMAINING 59 seconds
                if (timeRemaining > 50 && !charOneActive)
                {
                    // Window above 50 seconds; it fires only if charOneActive became false. The
                    // only place checkedCharOne is set.
                    displayMinutes = 1;
                    characterOne.gameObject.SetActiveRecursively(true);
                    characterTwo.gameObject.SetActiveRecursively(false);
                    characterThree.gameObject.SetActiveRecursively(false);
                    characterFour.gameObject.SetActiveRecursively(false);
                    characterFive.gameObject.SetActiveRecursively(false);
                    characterSix.gameObject.SetActiveRecursively(false);

                    charOne.renderer.enabled = true;
                    charTwo.renderer.enabled = false;
                    charThree.renderer.enabled = false;
                    charFour.renderer.enabled = false;
                    charFive.renderer.enabled = false;
                    charSix.renderer.enabled = false;

                    charOneActive = true;
                    charTwoActive = false;
                    charThreeActive = false;
                    charFourActive = false;
                    charFiveActive = false;
                    charSixActive = false;

                    checkedCharOne = true;
                }

                //TIME REMAINING 49 seconds
                if (timeRemaining > 40 && timeRemaining < 50 && !charTwoActive)
                {
                    // Window from 41 to 49. At exactly 50 char one stays on.
                    characterOne.gameObject.SetActiveRecursively(false);
                    characterTwo.gameObject.SetActiveRecursively(true);
                    characterThree.gameObject.SetActiveRecursively(false);
                    characterFour.gameObject.SetActiveRecursively(false);
                    characterFive.gameObject.SetActiveRecursively(false);
                    characterSix.gameObject.SetActiveRecursively(false);

                    charOne.renderer.enabled = false;
                    charTwo.renderer.enabled = true;
                    charThree.renderer.enabled = false;
                    charFour.renderer.enabled = false;
                    charFive.renderer.enabled = false;
                    charSix.renderer.enabled = false;

                    charOneActive = false;
                    charTwoActive = true;
                    charThreeActive = false;
                    charFourActive = false;
                    charFiveActive = false;
                    charSixActive = false;
                }

                //TIME REMAINING 39 seconds
                if (timeRemaining > 30 && timeRemaining < 40 && !charThreeActive)
                {
                    // Window from 31 to 39. At exactly 40 char two stays on.
                    characterOne.gameObject.SetActiveRecursively(false);
                    characterTwo.gameObject.SetActiveRecursively(false);
                    characterThree.gameObject.SetActiveRecursively(true);
                    characterFour.gameObject.SetActiveRecursively(false);
                    characterFive.gameObject.SetActiveRecursively(false);
                    characterSix.gameObject.SetActiveRecursively(false);

                    charOne.renderer.enabled = false;
                    charTwo.renderer.enabled = false;
                    charThree.renderer.enabled = true;
                    charFour.renderer.enabled = false;
                    charFive.renderer.enabled = false;
                    charSix.renderer.enabled = false;

                    charOneActive = false;
                    charTwoActive = false;
                    charThreeActive = true;
                    charFourActive = false;
                    charFiveActive = false;
                    charSixActive = false;
                }

                //TIME REMAINING 29 seconds
                if (timeRemaining > 20 && timeRemaining < 30 && !charFourActive)
                {
                    // Window from 21 to 29. At exactly 30 char three stays on.
                    characterOne.gameObject.SetActiveRecursively(false);
                    characterTwo.gameObject.SetActiveRecursively(false);
                    characterThree.gameObject.SetActiveRecursively(false);
                    characterFour.gameObject.SetActiveRecursively(true);
                    characterFive.gameObject.SetActiveRecursively(false);
                    characterSix.gameObject.SetActiveRecursively(false);

                    charOne.renderer.enabled = false;
                    charTwo.renderer.enabled = false;
                    charThree.renderer.enabled = false;
                    charFour.renderer.enabled = true;
                    charFive.renderer.enabled = false;
                    charSix.renderer.enabled = false;
                    
                    charOneActive = false;
                    charTwoActive = false;
                    charThreeActive = false;
                    charFourActive = true;
                    charFiveActive = false;
                    charSixActive = false;
                }

                //TIME REMAINING 19 seconds
                if (timeRemaining > 10 && timeRemaining < 20 && !charFiveActive)
                {
                    // Window from 11 to 19. At exactly 20 char four stays on.
                    characterOne.gameObject.SetActiveRecursively(false);
                    characterTwo.gameObject.SetActiveRecursively(false);
                    characterThree.gameObject.SetActiveRecursively(false);
                    characterFour.gameObject.SetActiveRecursively(false);
                    characterFive.gameObject.SetActiveRecursively(true);
                    characterSix.gameObject.SetActiveRecursively(false);

                    charOne.renderer.enabled = false;
                    charTwo.renderer.enabled = false;
                    charThree.renderer.enabled = false;
                    charFour.renderer.enabled = false;
                    charFive.renderer.enabled = true;
                    charSix.renderer.enabled = false;
                    
                    charOneActive = false;
                    charTwoActive = false;
                    charThreeActive = false;
                    charFourActive = false;
                    charFiveActive = true;
                    charSixActive = false;
                }

                //TIME REMAINING 9 seconds
                if (timeRemaining > 0 && timeRemaining < 10 && !charSixActive)
                {
                    // Window from 1 to 9. At exactly 10 char five stays on, so a 60-second round
                    // gives char six its last nine seconds.
                    characterOne.gameObject.SetActiveRecursively(false);
                    characterTwo.gameObject.SetActiveRecursively(false);
                    characterThree.gameObject.SetActiveRecursively(false);
                    characterFour.gameObject.SetActiveRecursively(false);
                    characterFive.gameObject.SetActiveRecursively(false);
                    characterSix.gameObject.SetActiveRecursively(true);

                    charOne.renderer.enabled = false;
                    charTwo.renderer.enabled = false;
                    charThree.renderer.enabled = false;
                    charFour.renderer.enabled = false;
                    charFive.renderer.enabled = false;
                    charSix.renderer.enabled = true;
                    
                    charOneActive = false;
                    charTwoActive = false;
                    charThreeActive = false;
                    charFourActive = false;
                    charFiveActive = false;
                    charSixActive = true;
                }

                if (timeRemaining < 1)
                {
                    // Clamped so the display reads "0:00".
                    timeRemaining = 0;

                    charOne.renderer.enabled = false;
                    charTwo.renderer.enabled = false;
                    charThree.renderer.enabled = false;
                    charFour.renderer.enabled = false;
                    charFive.renderer.enabled = false;
                    charSix.renderer.enabled = false;

                    // Only holder six is switched off; the other holders are switched off when the
                    // sixth window begins.
                    characterSix.gameObject.SetActiveRecursively(false);
                    print("Time is up!");
                    //FINAL SCORING
                    StartCoroutine(masterGameControllerChallengeLevels.ScoreSummary());
                    // Stops the countdown branch on the next call, so ScoreSummary starts only
                    // once. hideReadySetGo is already true from ReadySetGo, so the prompt does not
                    // restart.
                    startTimer = false;
                }

            }

            // timeRemaining is already a whole number, so this copies it.
            roundedTimeRemaining = Mathf.CeilToInt(timeRemaining);
            // For example, 60 gives 0 seconds and 1 minute, and 45 gives 45 seconds and 0 minutes.
            displaySeconds = roundedTimeRemaining % 60;
            displayMinutes = roundedTimeRemaining / 60;

            // Starts as the minute count, but every branch below replaces it.
            string timeText = displayMinutes.ToString();

            // For example, 60 shows "1:00", 45 shows "0:45" and 7 shows "0:07" through the
            // zero-padded branch.
            if (displayMinutes == 1)
            {
                timeText = "1:00";
            }
            else if (displaySeconds < 10)
            {
                timeText = "0:0" + displaySeconds;
            }
            else
            {
                timeText = "0:" + displaySeconds;
            }

            // Written on every countdown call, including the final one that shows 0.
            guiTimer.text = timeText;
        }
    }

    /// <summary>
    /// Steps promptImage from Ready to Set to Go a second apart, then after one more second hands
    /// off to the countdown, about three seconds in all. OnGUI draws promptImage on each call, so
    /// changing the field is what changes the picture. If OnGUI stops the coroutine partway, none
    /// of the hand-off runs.
    /// </summary>
    private IEnumerator ReadySetGo()
    {
        // If the countdown is already running, the coroutine ends without changing anything.
        if (!startTimer)
        {
            // Sets the GUI depth before the first wait.
            GUI.depth = 6;
            yield return new WaitForSeconds(1);
            // The checks are separate ifs rather than else-ifs, so one run starting at readyImg
            // falls through all three steps.
            if (promptImage == readyImg)
            {
                promptImage = setImg;
            }
            if (promptImage == setImg)
            {
                // Set stays on screen for one second before Go replaces it.
                yield return new WaitForSeconds(1);
                promptImage = goImg;
            }
            if (promptImage == goImg)
            {
                // Go stays on screen for one second before the countdown takes over.
                yield return new WaitForSeconds(1);
                Debug.Log("STARTING TIMER!");
                // With shownReadySetGo false and hideReadySetGo true, neither OnGUI's start branch
                // nor its stop branch fires again. startTimer true makes the next OnGUI call begin
                // the countdown and capture startTime.
                shownReadySetGo = false;
                promptImage = readyImg;
                hideReadySetGo = true;
                startTimer = true;
            }
        }

    }
}
