/*
 * Decides at scene start whether the challenge-level controller shows its tutorial, using a saved
 * preference key as a first-play marker. Start needs StandardGUI.instance and an object named
 * ARCameraWithTimer carrying MasterGameControllerChallengeLevels.
 */
using UnityEngine;

public class CheckPlaycount : MonoBehaviour {

    public int playCount;
    MasterGameControllerChallengeLevels gameController;
    StandardGUI sGUI;

	// Use this for initialization
	void Start ()
    {
        sGUI = StandardGUI.instance;
        Debug.Log(sGUI);
        gameController = GameObject.Find("ARCameraWithTimer").GetComponent<MasterGameControllerChallengeLevels>();
        Debug.Log(gameController);

        // Trace: on the first run the key is missing, so it is created and playCount keeps its
        // serialized value (0 by default), which allows the tutorial unless toggle1 is set. Any
        // later run finds the key and forces playCount to 1, skipping it.
        if (PlayerPrefs.HasKey("hasPlayedLevelSeven") == false)
        {
            Debug.Log("No player prefs key found, creating one");
            PlayerPrefs.SetString("hasPlayedLevelSeven", "True");
        }
        else if (PlayerPrefs.HasKey("hasPlayedLevelSeven") == true)
        {
            playCount = 1;
        }

        Debug.Log("Play count for level 7 is: " + playCount);
        if (playCount == 0)
            {
            Debug.Log("Play count was zero, this is first play... incrementing by one");
            Debug.Log("sGUI toggle1 is set to: " + sGUI.toggle1);
            if (sGUI.toggle1 == false)
                {
                    gameController.showTutorial = true;
                }
               
                playCount++;
                Debug.Log("Set MasterGameControllerChallengeLevels SHOWTUTORIAL value to: " + gameController.showTutorial + " ... should be true...");
            }

        Debug.Log("Play count is now: " + playCount);

    }

}
