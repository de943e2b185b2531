using UnityEngine;
using System.Collections;


/// <summary>
/// Drives level changes through the StandardGUI singleton: it shows a loading dialog, loads the
/// level and fades in.
/// </summary>
public class LevelSwitcher : MonoBehaviour {
	
	//Get the StandardGUI Script to access LoadLevel, Animations, etc.
	public StandardGUI sGUI;
	public bool checkForGUI;
	public string currentLevel;

	void Awake () {
		
	}
	
	// Use this for initialization
	void Start () {
		// transform.root is the top of the current hierarchy, so this can move the object to sit
		// directly under its root.
		gameObject.transform.parent = transform.root;
	}
	
	void LateUpdate () {
		
		//Load StandardGUI into var so functions and variables can be accessed as needed.
		//Only called once in the beginning of the game for efficiency and it has to be delayed
		if(checkForGUI == false) {
			Debug.Log("Checking for StandardGUI instance");
			sGUI = StandardGUI.instance;
			// This throws if the instance is still null, and because it throws before the flag is
			// set, the check runs again next frame.
			Debug.Log("StandardGUI instance is: " + sGUI.name);
			checkForGUI = true;
		}
	}
	
	
	//After Pause/Level Pick, choose new Level and reload StandardGUI
	public IEnumerator PlayNextLevel(string nextLevel) {
		string level = nextLevel;
		// The dialog stays open until HideActivityView hides it on level load.
		EtceteraAndroid.showProgressDialog(string.Empty, "Loading");
		// The fade starts only after LoadLevel finishes, so the new level is not revealed
		// half-built.
		yield return StartCoroutine(sGUI.LoadLevel(level));
		StartCoroutine(sGUI.FadeOut());
	}
	
	public IEnumerator ReplayLevel() {
		// Reloads whichever level root is currently loaded, using its object name as the level
		// name.
		string level = sGUI.currentlyLoadedLevelRoot.name.ToString();
		EtceteraAndroid.showProgressDialog(string.Empty, "Loading");
		yield return StartCoroutine(sGUI.LoadLevel(level));
		StartCoroutine(sGUI.FadeOut());
	}
	
	public IEnumerator RestartGame(string firstLevel) {
		EtceteraAndroid.showProgressDialog(string.Empty, "Loading");
		yield return StartCoroutine(sGUI.LoadLevel(firstLevel));
		StartCoroutine(sGUI.FadeOut());
	}
	
	public IEnumerator QuitToMainMenu() {
		// The pause menu coroutine is started without waiting for it, so it runs alongside the
		// quit sequence.
		StartCoroutine(sGUI.ShowPauseMenu());
		yield return StartCoroutine(sGUI.QuitToMainMenu());
	}
	
	public IEnumerator ShowLevelSelect() {
		// The menu must finish hiding before the bars and menu panels start to animate in.
		yield return StartCoroutine(sGUI.ShowMenu(false));
		// The bar offsets of -101 and 101 and the 0.5-second timing must match the values
		// StandardGUI expects for this transition.
		StartCoroutine(sGUI.AnimateBars(-101.0f, 101.0f, 0.5f));
		StartCoroutine(sGUI.AnimateMenu(0, new Vector3(-1.5f, 0, 0), 0 , 0.5f));
		// Panels 0 and 3 animate at the same time. Panel 0 slides to x -1.5 and panel 3 moves to
		// the origin.
		StartCoroutine(sGUI.AnimateMenu(3, new Vector3(0, 0, 0), 1 , 0.5f));
	
	}
	
}
