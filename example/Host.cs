// The host: the engine's player and the phone. It loads the first scene, runs frames, and turns
// typed commands (one a line, on standard input) into what the touch screen, the AR camera and the
// native dialogs would report. The game's own log goes to standard error.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using com.torvevia.social;
using UnityEngine;

/// <summary>
/// Drives one game session. The constructor resets the static engine and plugin state and loads the
/// first scene. After that, each Run call applies one command and, for input commands, advances one
/// frame.
/// </summary>
public class Host
{
	/// <summary>
	/// Where the last drag command pointed. The release command takes no coordinates and ends the
	/// drag here, so a release with no earlier drag ends it at (0, 0).
	/// </summary>
	Vector2 dragAt;

	/// <summary>Starts the game afresh, with the PlayerPrefs kept in the given file (none: in memory).</summary>
	public Host(string prefsFile)
	{
		// These fields are static and outlive any one Host. Clearing them here keeps a second Host
		// in the same process from seeing the previous session's alert, progress dialog, social
		// post or forced failure.
		Engine.Reset();
		EtceteraAndroid.alert = null;
		EtceteraAndroid.progressDialog = null;
		SocialUtilities.lastPost = null;
		SocialUtilities.failWith = null;
		PlayerPrefs.Open(prefsFile);
		Scenes.Register();
		Engine.LoadScene(Scenes.First);
		Engine.Step();
	}

	public static void Main(string[] args)
	{
		// Makes the locale-free calls such as int.Parse and the number formatting in Look read and
		// write "0.5" rather than "0,5" on any machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		var host = new Host(args.Length > 0 ? args[0] : null);
		string line;
		// Runs until standard input ends. Write adds no newline because each reply from Run is
		// either empty or already ends with one.
		while ((line = Console.ReadLine()) != null)
			Console.Write(host.Run(line));
	}

	/// <summary>Carries out one command and returns what it prints.</summary>
	public string Run(string command)
	{
		// Empty entries are dropped, so "tap   Play" gives ["tap", "Play"]. The rest of the words
		// is rejoined with single spaces.
		string[] words = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			// Sets the screen size and returns without stepping a frame.
			case "screen":
				Screen.width = int.Parse(words[1]);
				Screen.height = int.Parse(words[2]);
				return "";
			case "wait":
				// The limit is parsed again on every pass. Steps frames until the summed frame
				// time reaches the waited seconds, and "wait 0" runs none. The 1e-4 margin keeps a
				// sum that lands just under the target through float rounding from running one
				// frame too many.
				for (float t = 0f; t < float.Parse(words[1], CultureInfo.InvariantCulture) - 1e-4f; t += Engine.frameTime)
					Engine.Step();
				return "";
			case "look":
				return Look();
			case "tap":
				float x, y;
				// Two numbers tap that exact point. Anything else is read as the start of a
				// control's text.
				if (words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
					Engine.tap = new Vector2(x, y);
				else
				{
					// Searches the GUI drawn in the last frame, skipping display-only kinds. It
					// takes the last match, so "tap Level 1" finds the button whose flattened text
					// is "Level 1 Open".
					Engine.Drawn control = Engine.drawn.LastOrDefault(d => d.kind != "Label" && d.kind != "Box" && d.kind != "Texture" && Flat(d.text).StartsWith(rest));
					if (control == null)
						return "nothing shows \"" + rest + "\"\n";
					// Taps the centre of the control. For example, a rect at x 10 with width 100
					// gives x 60.
					Engine.tap = new Vector2(control.rect.x + control.rect.width / 2f, control.rect.y + control.rect.height / 2f);
				}
				// Each command that breaks here reaches the single Engine.Step at the end, so the
				// input is seen during that frame. Commands that return early step nothing.
				break;
			case "drag":
				dragAt = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
				Gesture.Dragging(new DragInfo(dragAt));
				break;
			case "release":
				Gesture.DraggingEnd(dragAt);
				break;
			case "found":
			case "lost":
				// Only works once a level is loaded, since the ImageTarget tag exists only in the
				// objects built by BuildLevel. Found and lost map to TRACKED and NOT_FOUND.
				GameObject.FindGameObjectWithTag("ImageTarget").GetComponent<TrackableBehaviour>()
					.SetStatus(words[0] == "found" ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
				break;
			case "camera":
				GameObject.FindGameObjectWithTag("ARCamera").transform.position = new Vector3(
					float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
				break;
			case "hit":
				// A Slingshot-tagged object counts as in flight only while its parent is named
				// ImageTarget. The unparented ball prefab built by Scenes never qualifies.
				GameObject ball = GameObject.FindGameObjectsWithTag("Slingshot").FirstOrDefault(b => b.transform.parent != null && b.transform.parent.name == "ImageTarget");
				// Matches the rest of the command as an exact collider name, such as "Bullseye",
				// among the enabled colliders under the ImageTarget.
				Collider target = GameObject.FindGameObjectWithTag("ImageTarget").GetComponentsInChildren<Collider>(false).FirstOrDefault(c => c.name == rest && c.enabled);
				if (ball == null || target == null)
					return ball == null ? "no ball in flight\n" : "no active collider " + rest + "\n";
				if (!Physics.Collide(ball.rigidbody, target))
					return "the ball passes through " + rest + "\n";
				break;
			case "alert":
				// The button text must match one of the open alert's buttons exactly.
				if (EtceteraAndroid.alert == null || !EtceteraAndroid.alert.buttons.Contains(rest))
					return "no alert button " + rest + "\n";
				EtceteraAndroid.pressAlertButton(rest);
				break;
			default:
				// An unknown command returns without stepping a frame.
				return "unknown command: " + words[0] + "\n";
		}
		Engine.Step();
		return "";
	}

	/// <summary>The screen: the GUI drawn last frame, the HUD, the native dialogs, the sounds played since the last look, the renderers shown.</summary>
	string Look()
	{
		var screen = new StringBuilder();
		// Flat keeps multi-line control text on one output line.
		foreach (Engine.Drawn d in Engine.drawn)
			screen.AppendFormat("{0} \"{1}\" {2}\n", d.kind, Flat(d.text), d.rect);
		foreach (GUIText text in UnityEngine.Object.FindObjectsOfType<GUIText>().Where(t => t.enabled))
			screen.AppendFormat("HUD {0}: \"{1}\" {2}\n", text.name, text.text, text.font == null ? "" : text.font.name);
		foreach (GUITexture icon in UnityEngine.Object.FindObjectsOfType<GUITexture>().Where(t => t.enabled))
			screen.AppendFormat("HUD {0}: {1}\n", icon.name, icon.texture == null ? "" : icon.texture.name);
		if (EtceteraAndroid.alert != null)
			screen.AppendFormat("Alert \"{0}\": {1} [{2}]\n", EtceteraAndroid.alert.title, EtceteraAndroid.alert.message, string.Join("] [", EtceteraAndroid.alert.buttons));
		if (EtceteraAndroid.progressDialog != null)
			screen.AppendFormat("Dialog \"{0}\"\n", EtceteraAndroid.progressDialog);
		if (Engine.played.Count > 0)
			screen.AppendFormat("Sounds: {0}\n", string.Join(", ", Engine.played));
		// The sound list is cleared on every look, even when nothing was printed.
		Engine.played.Clear();
		GameObject imageTarget = GameObject.FindGameObjectWithTag("ImageTarget");
		if (imageTarget != null)
			screen.AppendFormat("Shown: {0}\n", string.Join(", ", imageTarget.GetComponentsInChildren<Renderer>(false).Where(r => r.enabled).Select(r => r.name)));
		return screen.ToString();
	}

	/// <summary>
	/// A null text becomes empty and newlines become spaces. This makes "Level 1\nOpen" print and
	/// match as "Level 1 Open".
	/// </summary>
	static string Flat(string text) { return (text ?? "").Replace("\n", " "); }
}
