// The host's scenes, built in code with blank art: the names, tags, components and inspector values
// that the game's scripts look up, as the engine's player would load them from the game's scenes.
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds every scene in code and registers a builder for each under its scene name in
/// Engine.scenes.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The scene the Host loads first.
	/// </summary>
	public const string First = "Start";
	/// <summary>
	/// Regular level n uses entry n-1. Challenge slot i uses entry i-1.
	/// </summary>
	static readonly string[] characters = { "The Manager", "The Gossip", "The Slacker", "The Geek", "The HR Rep", "The CEO" };
	/// <summary>
	/// Each entry is both a field name on the level's game controller and the name of the Font
	/// stored in it.
	/// </summary>
	static readonly string[] fonts = { "font1x", "font2x", "font3x", "fontSmall", "fontSmallMed", "fontMed", "fontMedLarge", "fontLarge", "fontXLarge" };
	// An asset shared by the scenes: the first scene's RenderQueueSorter sorts it, the levels' mask uses it.
	static readonly Material maskOut = new Material("maskOut");

	public static void Register()
	{
		// The MainMenu scene holds only a camera. The menu itself comes from StandardGUI on the
		// GUI object built by the first scene.
		Engine.scenes[First] = BuildFirst;
		Engine.scenes["MainMenu"] = () => Make("Main Camera").AddComponent<Camera>();
		for (int n = 1; n <= 9; n++)
		{
			// Copies the loop variable so each lambda keeps its own level. Every lambda would
			// otherwise capture the one shared n and see 10 after the loop ends.
			int level = n;
			Engine.scenes["Level" + n] = () => BuildLevel(level);
		}
	}

	/// <summary>The persistent objects and the main menu.</summary>
	static void BuildFirst()
	{
		GameObject gui = Make("GUI");
		gui.AddComponent<StandardGUI>();
		gui.AddComponent<KillParticleSystems>();
		// StandardGUI finds this object by the name "LevelSwitcher" in its Start. As a child of
		// GUI, it stays with that object across scene loads.
		Make("LevelSwitcher", "Untagged", gui.transform).AddComponent<LevelSwitcher>();
		Make("CharacterManager").AddComponent<CharacterManager>();
		Make("BravatecSocial").AddComponent<BravatecSocial>();
		Make("BravatecSocialCallback").AddComponent<BravatecSocialCallback>();
		Make("ComponentFactoryStarter").AddComponent<ComponentFactoryStarterBehaviour>();
		// A single queue group at 3100 holds the shared maskOut material and one null entry.
		Make("RenderQueueSorter").AddComponent<RenderQueueSorter>().queueGroups = new[] {
			new RenderQueueSorter.QueueGroup { queue = 3100, materials = new[] { maskOut, null } } };
		Make("Main Camera").AddComponent<KeepAliveBehaviour>();
	}

	static void BuildLevel(int n)
	{
		// Levels 7 to 9 are the challenge levels.
		bool challenge = n >= 7;
		// The camera is tagged ARCamera under either name, so the host's camera command finds it
		// in every level.
		GameObject camera = Make(challenge ? "ARCameraWithTimer" : "ARCamera", "ARCamera");
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<QCARBehaviour>();
		camera.AddComponent<WebCamBehaviour>();
		camera.AddComponent<AudioSource>();
		GUIController reticle = camera.AddComponent<GUIController>();
		reticle.reticle = Texture("reticle");
		reticle.reticleWidth = reticle.reticleHeight = 32f;

		GameObject imageTarget = Make("ImageTarget", "ImageTarget");
		// These factory calls need BehaviourComponentFactory.Instance to be set before any level
		// is built.
		BehaviourComponentFactory.Instance.AddImageTargetBehaviour(imageTarget);
		imageTarget.AddComponent<DefaultTrackableEventHandler>();
		imageTarget.AddComponent<AudioSource>().clip = Clip("poof");
		imageTarget.AddComponent<PlayPoof>();
		// StandardGUI looks up the level root by its "Level" tag after loading. Parenting it under
		// the ImageTarget puts its renderers in Look's Shown list.
		GameObject root = Make("Level" + n, "Level", imageTarget.transform);
		if (!challenge)
			Character(characters[n - 1], "Character", root.transform, root.transform, 3);
		for (int i = 1; challenge && i <= 6; i++)
			if (n == 9 || (n == 7) == (i <= 3))
			{
				// Tags run Character1 to 6 on level 9. On levels 7 and 8, (i-1)%3+1 maps slots 4,
				// 5 and 6 to Character1, 2 and 3. Here the colliders go on a ColliderHolder child
				// instead of on the character.
				GameObject character = Character(characters[i - 1], "Character" + (n == 9 ? i : (i - 1) % 3 + 1), root.transform, null, 6);
				// Positions run from x -2.5 for slot 1 to 2.5 for slot 6, so levels 7 and 8 keep
				// their slots' places.
				character.transform.localPosition = new Vector3(i - 3.5f, 0f, 0f);
				Colliders(Make("ColliderHolder" + i, "Untagged", character.transform).transform);
			}
		Renderer(Make("Environment", "Untagged", root.transform), "office");
		GameObject word = Make("WordPlaceholder", "Untagged", root.transform);
		Renderer(word, "wordBackground");
		word.AddComponent<MeshFilter>();
		Make("Text", "Untagged", word.transform);
		word.AddComponent<TurnOffWordBehaviour>();
		GameObject mask = Make("MaskPlaceholder", "Untagged", root.transform);
		Renderer(mask, "mask").sharedMaterials = new[] { new Material("mask"), new Material("mask") };
		// This is the same maskOut instance that the first scene's RenderQueueSorter lists.
		BehaviourComponentFactory.Instance.AddMaskOutBehaviour(mask).maskMaterial = maskOut;
		GameObject buildings = Make("Buildings3D", "Untagged", root.transform);
		Renderer(buildings, "placeholderBox");
		buildings.AddComponent<MeshFilter>();
		BehaviourComponentFactory.Instance.AddTurnOffBehaviour(buildings);

		// Each HUD object's name is also its tag.
		foreach (string hud in new[] { "Ammo", "Score", "Multiplier" })
			Make(hud, hud).AddComponent<GUIText>();
		Make("HighScore").AddComponent<GUIText>();
		Make("TrackingLostWarning", "TrackingLostWarning").AddComponent<GUITexture>();
		Make("FadeInGUI").AddComponent<FadeInGUI>();
		Make("HideActivityView").AddComponent<HideActivityView>();

		Transform ball = Make("PaperBall", "Slingshot").transform;
		ball.gameObject.AddComponent<Rigidbody>();
		ball.gameObject.AddComponent<Collider>().radius = 0.3f;
		Renderer(ball.gameObject, "paperBall");
		ball.gameObject.AddComponent<AudioSource>();
		// Both collision managers receive the same fields by name through Inspect, so each type
		// must declare all of them.
		Component collisions = challenge ? (Component)ball.gameObject.AddComponent<CollisionManagerChallengeLevels>() : ball.gameObject.AddComponent<CollisionManager>();
		Inspect(collisions, "text3DBullseye", Prefab("+1000", "3DText"), "text3DMedHit", Prefab("+500", "3DText"), "text3DLowHit", Prefab("+250", "3DText"),
			"hitEffectPrefab", Prefab("HitEffect", "FxTemporaire"), "smokePuffPrefab", Prefab("SmokePuff", "FxTemporaire"),
			"poof", Clip("poof"), "bullseyeSound", Clip("bullseye"), "impactSound", Clip("impact"));
		Engine.Prefab(ball);

		Component controller;
		if (challenge)
		{
			Make("Timer").AddComponent<GUIText>();
			Make("ScoreKeeperChallengeLevels", "ScoreKeeper").AddComponent<ScoreManagerChallengeLevels>();
			Make("HighScoreManagerChallengeLevels").AddComponent<HighScoreManagerChallengeLevels>();
			controller = camera.AddComponent<MasterGameControllerChallengeLevels>();
			CountdownTimer timer = camera.AddComponent<CountdownTimer>();
			// Challenge levels count down 60 seconds.
			timer.countDownSeconds = 60f;
			timer.skin = Skin();
			timer.readyImg = Texture("ready");
			timer.setImg = Texture("set");
			timer.goImg = Texture("go");
			// Only level 7 gets the play-count check and the challenge material switcher.
			if (n == 7)
			{
				camera.AddComponent<CheckPlaycount>();
				GameObject switcher = Make("ChallengeSwitcher");
				switcher.AddComponent<AudioSource>();
				MaterialSwitcherChallengeLevels challengeSwitcher = switcher.AddComponent<MaterialSwitcherChallengeLevels>();
				challengeSwitcher.characterTaunts = new[] { Clip("taunt") };
				foreach (string slot in new[] { "One", "Two", "Three" })
				{
					// Fills fields such as characterTwoTaunts and characterTwoHitMed, the latter
					// with six textures named "Two Med 0" to "Two Med 5".
					Inspect(challengeSwitcher, "character" + slot + "Taunts", new[] { Clip(slot + " taunt") });
					foreach (string hit in new[] { "Low", "Med", "Bullseye" })
						Inspect(challengeSwitcher, "character" + slot + "Hit" + hit, Textures(slot + " " + hit, 6));
				}
			}
		}
		else
		{
			Make("ScoreKeeper", "ScoreKeeper").AddComponent<ScoreManager>();
			Make("HighScoreManager").AddComponent<HighScoreManager>();
			controller = camera.AddComponent<MasterGameController>();
		}
		Inspect(controller, "slingshot", ball, "skin", Skin(), "crosshair", Texture("crosshair"),
			"trackingLostWarningIcon1x", Texture("warning1x"), "trackingLostWarningIcon2x", Texture("warning2x"),
			"font1xMaterial", new Material("font1x"), "font2xMaterial", new Material("font2x"), "font3xMaterial", new Material("font3x"),
			"slingshotPull", Clip("slingshotPull"), "slingshotWhoosh", Clip("slingshotWhoosh"), "newCameraCullingMask", (LayerMask)1);
		foreach (string font in fonts)
			Inspect(controller, font, new Font(font));
	}

	/// <summary>A character with its hit textures, taunts and renderer, holding the scoring colliders.</summary>
	static GameObject Character(string name, string tag, Transform parent, Transform colliders, int frames)
	{
		GameObject character = Make(name, tag, parent);
		Renderer(character, name);
		character.AddComponent<AudioSource>();
		MaterialSwitcher switcher = character.AddComponent<MaterialSwitcher>();
		// Hit textures are named, for example, "The Geek low 0" to "The Geek low 2" for 3 frames.
		switcher.characterHitLow = Textures(name + " low", frames);
		switcher.characterHitMed = Textures(name + " medium", frames);
		switcher.characterHitBullseye = Textures(name + " bullseye", frames);
		switcher.characterTaunts = new[] { Clip(name + " taunt 1"), Clip(name + " taunt 2") };
		// The colliders argument is only tested against null. When it is set, the scoring
		// colliders are added under the character itself.
		if (colliders != null)
			Colliders(character.transform);
		return character;
	}

	static void Colliders(Transform parent)
	{
		// The radii grow by 0.25 per area: Bullseye 0.25, MediumScoreArea 0.5, LowScoreArea 0.75.
		float radius = 0.25f;
		foreach (string area in new[] { "Bullseye", "MediumScoreArea", "LowScoreArea" })
		{
			Make(area, "Untagged", parent).AddComponent<Collider>().radius = radius;
			radius += 0.25f;
		}
	}

	static GameObject Make(string name, string tag = "Untagged", Transform parent = null)
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null)
			go.transform.parent = parent;
		return go;
	}

	static Renderer Renderer(GameObject go, string material)
	{
		MeshRenderer renderer = go.AddComponent<MeshRenderer>();
		renderer.sharedMaterial = new Material(material);
		return renderer;
	}

	/// <summary>
	/// The prefab gets a renderer whose material shares its name. The result is returned as a
	/// Transform, the type Inspect stores in the prefab fields.
	/// </summary>
	static Transform Prefab(string name, string tag)
	{
		GameObject prefab = Make(name, tag);
		Renderer(prefab, name);
		return Engine.Prefab(prefab).transform;
	}

	static GUISkin Skin()
	{
		// All 16 custom styles are filled, so scripts that index customStyles up to 15 get a style
		// rather than null.
		var skin = new GUISkin { name = "skin", customStyles = new GUIStyle[16] };
		for (int i = 0; i < skin.customStyles.Length; i++)
			skin.customStyles[i] = new GUIStyle();
		return skin;
	}

	static Texture2D Texture(string name) { return new Texture2D(1, 1) { name = name }; }
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static Texture2D[] Textures(string name, int count)
	{
		var textures = new Texture2D[count];
		for (int i = 0; i < count; i++)
			textures[i] = Texture(name + " " + i);
		return textures;
	}

	/// <summary>Sets inspector values by field name, as the scene file would.</summary>
	static void Inspect(Component target, params object[] namesAndValues)
	{
		// Takes name-value pairs and looks each name up as an instance field on the component's
		// own runtime type, public or not. An unknown name makes GetField return null, and
		// SetValue on it throws.
		for (int i = 0; i < namesAndValues.Length; i += 2)
			target.GetType().GetField((string)namesAndValues[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, namesAndValues[i + 1]);
	}
}
