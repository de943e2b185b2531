using UnityEngine;
using System.Collections;

/// <summary>
/// The shared GUI on the persistent object named "GUI": the fader, the menu bars, the main menu,
/// the level select, the in-level Pause button and the pause menu, and the level loading behind
/// the fader.
/// </summary>
public class StandardGUI : MonoBehaviour {

	public static StandardGUI instance;

	//Help at startup
	public bool toggle1 = true;
	public float soundLevel = 1f;
	//The loaded scene's object tagged "Level", null in the menu
	public GameObject currentlyLoadedLevelRoot;
	public float currentFaderOpacity;
	public bool pauseMenuOn;

	const float fadeSeconds = 0.5f;
	const float menuSeconds = 0.25f;
	// The bars are this high, so offsets of -101 and 101 put them off screen.
	const float barHeight = 100f;

	LevelSwitcher levelSwitcher;
	float fadeTarget;

	// The in-level menu: 0 on screen, 1 off screen.
	bool menuShown;
	float menuOffset = 1f;

	float barTop;
	float barBottom;

	// Menu panels, x in screen widths: 0 the main menu, 3 the level select.
	Vector3[] panelPositions = new Vector3[] {
		Vector3.zero, new Vector3(1.5f, 0, 0), new Vector3(1.5f, 0, 0), new Vector3(1.5f, 0, 0) };
	int activePanel;

	int[] levelStatuses = new int[9];

	void Awake () {
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start () {
		levelSwitcher = GameObject.Find("LevelSwitcher").GetComponent<LevelSwitcher>();
		LoadLevelStatuses();
	}

	/// <summary>
	/// Refreshes the level select's statuses from LevelStatus.
	/// </summary>
	public void LoadLevelStatuses () {
		for (int i = 0; i < levelStatuses.Length; i++) {
			levelStatuses[i] = LevelStatus.Get(i);
		}
	}

	/// <summary>
	/// Fades to opaque, clears the temporary effects, loads the level and keeps its root.
	/// </summary>
	public IEnumerator LoadLevel (string levelName) {
		fadeTarget = 1f;
		while (currentFaderOpacity < 1f) {
			currentFaderOpacity = Mathf.MoveTowards(currentFaderOpacity, 1f, Time.deltaTime / fadeSeconds);
			yield return null;
		}
		if (KillParticleSystems.Instance != null) {
			KillParticleSystems.Instance.KillAllParticleSystems();
		}
		// The in-level menu stays off screen until the new level calls ShowMenu.
		menuShown = false;
		menuOffset = 1f;
		Debug.Log("Loading level " + levelName);
		Application.LoadLevel(levelName);
		// The load runs at the end of this frame.
		yield return null;
		currentlyLoadedLevelRoot = GameObject.FindGameObjectWithTag("Level");
	}

	/// <summary>
	/// Fades the fader to clear. A fade to opaque that starts meanwhile ends it.
	/// </summary>
	public IEnumerator FadeOut () {
		fadeTarget = 0f;
		// Several fades at once move no faster than one.
		float opacity = currentFaderOpacity;
		while (opacity > 0f && fadeTarget == 0f) {
			opacity = Mathf.MoveTowards(opacity, 0f, Time.deltaTime / fadeSeconds);
			currentFaderOpacity = Mathf.Min(currentFaderOpacity, opacity);
			yield return null;
		}
	}

	/// <summary>
	/// Slides the in-level menu (its Pause button) in or out.
	/// </summary>
	public IEnumerator ShowMenu (bool show) {
		menuShown = show;
		float target = show ? 0f : 1f;
		while (menuOffset != target && menuShown == show) {
			menuOffset = Mathf.MoveTowards(menuOffset, target, Time.deltaTime / menuSeconds);
			yield return null;
		}
	}

	public void ShowMenu () {
		StartCoroutine(ShowMenu(true));
	}

	public IEnumerator ShowPauseMenu () {
		pauseMenuOn = !pauseMenuOn;
		yield break;
	}

	/// <summary>
	/// Fades out, loads the main-menu scene and shows the main menu.
	/// </summary>
	public IEnumerator QuitToMainMenu () {
		fadeTarget = 1f;
		while (currentFaderOpacity < 1f) {
			currentFaderOpacity = Mathf.MoveTowards(currentFaderOpacity, 1f, Time.deltaTime / fadeSeconds);
			yield return null;
		}
		Application.LoadLevel("MainMenu");
		yield return null;
		pauseMenuOn = false;
		currentlyLoadedLevelRoot = null;
		menuShown = false;
		menuOffset = 1f;
		panelPositions[0] = Vector3.zero;
		panelPositions[3] = new Vector3(1.5f, 0, 0);
		activePanel = 0;
		barTop = 0f;
		barBottom = 0f;
		LoadLevelStatuses();
		yield return StartCoroutine(FadeOut());
	}

	/// <summary>
	/// Slides the top and bottom bars to these y offsets.
	/// </summary>
	public IEnumerator AnimateBars (float top, float bottom, float seconds) {
		float startTop = barTop;
		float startBottom = barBottom;
		for (float t = 0f; t < seconds; t += Time.deltaTime) {
			barTop = Mathf.Lerp(startTop, top, t / seconds);
			barBottom = Mathf.Lerp(startBottom, bottom, t / seconds);
			yield return null;
		}
		barTop = top;
		barBottom = bottom;
	}

	/// <summary>
	/// Slides a menu panel to position (x in screen widths); shown == 1 makes it the active panel.
	/// </summary>
	public IEnumerator AnimateMenu (int panel, Vector3 position, int shown, float seconds) {
		if (panel == 3 && shown == 1) {
			LoadLevelStatuses();
		}
		Vector3 start = panelPositions[panel];
		for (float t = 0f; t < seconds; t += Time.deltaTime) {
			panelPositions[panel] = Vector3.Lerp(start, position, t / seconds);
			yield return null;
		}
		panelPositions[panel] = position;
		if (shown == 1) {
			activePanel = panel;
		}
	}

	bool PanelOnScreen (int panel) {
		return activePanel == panel || Mathf.Abs(panelPositions[panel].x) < 1f;
	}

	void HideLevelSelect () {
		StartCoroutine(AnimateMenu(3, new Vector3(1.5f, 0, 0), 0, 0.5f));
		StartCoroutine(AnimateMenu(0, Vector3.zero, 1, 0.5f));
		StartCoroutine(AnimateBars(0f, 0f, 0.5f));
	}

	static string StatusText (int status) {
		if (status == 1) {
			return "Complete";
		}
		if (status == 0) {
			return "Open";
		}
		return "Locked";
	}

	void OnGUI () {
		GUI.depth = 0;
		float w = Screen.width;
		float h = Screen.height;

		//Bars
		if (currentlyLoadedLevelRoot == null) {
			GUI.Box(new Rect(0, barTop, w, barHeight), "");
			GUI.Box(new Rect(0, h - barHeight + barBottom, w, barHeight), "");
		}

		//Main menu
		if (currentlyLoadedLevelRoot == null && PanelOnScreen(0)) {
			float bw = w * 0.4f;
			float x = (w - bw) / 2f + panelPositions[0].x * w;
			float rowH = (h - 2f * barHeight) / 4f;
			float y = barHeight + rowH * 0.1f;
			if (GUI.Button(new Rect(x, y, bw, rowH * 0.8f), "Play")) {
				levelSwitcher.StartCoroutine(levelSwitcher.PlayNextLevel("Level1"));
			}
			y += rowH;
			if (GUI.Button(new Rect(x, y, bw, rowH * 0.8f), "Level Select")) {
				levelSwitcher.StartCoroutine(levelSwitcher.ShowLevelSelect());
			}
			y += rowH;
			toggle1 = GUI.Toggle(new Rect(x, y, bw, rowH * 0.8f), toggle1, "Help at startup");
			y += rowH;
			GUI.Label(new Rect(x, y, bw * 0.3f, rowH * 0.8f), "Sound");
			soundLevel = GUI.HorizontalSlider(new Rect(x + bw * 0.3f, y + rowH * 0.3f, bw * 0.7f, rowH * 0.4f), soundLevel, 0f, 1f);
		}

		//Level select
		if (PanelOnScreen(3)) {
			float cellW = w * 0.25f;
			float cellH = h * 0.2f;
			float left = w * 0.075f + panelPositions[3].x * w;
			for (int i = 0; i < levelStatuses.Length; i++) {
				Rect cell = new Rect(left + (i % 3) * w * 0.3f, h * 0.1f + (i / 3) * h * 0.25f, cellW, cellH);
				string level = "Level" + (i + 1);
				if (GUI.Button(cell, "Level " + (i + 1) + "\n" + StatusText(levelStatuses[i]))) {
					if (levelStatuses[i] == -1) {
						Debug.Log(level + " is locked");
					} else {
						HideLevelSelect();
						levelSwitcher.StartCoroutine(levelSwitcher.PlayNextLevel(level));
					}
				}
			}
			if (GUI.Button(new Rect((w - cellW) / 2f + panelPositions[3].x * w, h * 0.85f, cellW, h * 0.12f), "Back")) {
				HideLevelSelect();
				// From a level (Level9's Exit) the main menu needs its own scene.
				if (currentlyLoadedLevelRoot != null) {
					StartCoroutine(QuitToMainMenu());
				}
			}
		}

		//In-level menu
		if (currentlyLoadedLevelRoot != null && menuOffset < 1f) {
			float pw = w * 0.15f;
			float ph = h * 0.1f;
			if (GUI.Button(new Rect(w - pw - 10f, 10f - menuOffset * (ph + 10f), pw, ph), "Pause")) {
				StartCoroutine(ShowPauseMenu());
			}
		}

		//Pause menu
		if (pauseMenuOn) {
			float bw = w * 0.3f;
			float bh = h * 0.15f;
			if (GUI.Button(new Rect((w - bw) / 2f, h * 0.3f, bw, bh), "Resume")) {
				StartCoroutine(ShowPauseMenu());
			}
			if (GUI.Button(new Rect((w - bw) / 2f, h * 0.55f, bw, bh), "Quit")) {
				levelSwitcher.StartCoroutine(levelSwitcher.QuitToMainMenu());
			}
		}

		//Fader, over everything this script draws
		if (currentFaderOpacity > 0f) {
			Color previous = GUI.color;
			GUI.color = new Color(previous.r, previous.g, previous.b, currentFaderOpacity);
			GUI.Box(new Rect(0, 0, w, h), "");
			GUI.color = previous;
		}
	}
}
