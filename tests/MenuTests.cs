/*
 * Drives the menus, the summary and the pause screen with taps and alert answers, reading the
 * alert EtceteraAndroid last raised, the post SocialUtilities last made, and Play.Root, which is
 * null at the main menu.
 */
using com.torvevia.social;
using UnityEngine;
using Xunit;

/// <summary>The menus, the summary's buttons, sharing, screen layouts and level changes.</summary>
public class MenuTests
{
	[Fact]
	public void SummaryButtonsGoToTheNextLevelOrQuitAfterAskingAndCancelFreesThem()
	{
		Host host = Play.Level(1);
		Play.Round(host, "LowScoreArea");
		host.Run("tap Quit");
		Assert.Equal("Quit Game?", EtceteraAndroid.alert.title);
		Assert.Equal(new[] { "Quit", "Cancel" }, EtceteraAndroid.alert.buttons);
		// Cancel closes the quit question and leaves the summary's buttons working, as Next Level
		// shows.
		host.Run("alert Cancel");
		host.Run("tap Next Level");
		host.Run("wait 2");
		Assert.Equal("Level2", Play.Root());
		host.Run("tap 400 240");
		host.Run("found");
		Assert.Contains("Shown: The Gossip, Environment", host.Run("look"));
		Play.Round(host, "LowScoreArea");
		host.Run("tap Quit");
		host.Run("alert Quit");
		host.Run("wait 2");
		Assert.Null(Play.Root());
		Assert.Contains("Button \"Play\"", host.Run("look"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheShareIconPostsTheScoreReportsTheOutcomeAndRestsFiveSeconds()
	{
		Host host = Play.Level(1);
		Play.Round(host, "LowScoreArea");
		// The share icon is at (264, 339), and the post's text is its fourth entry.
		host.Run("tap 264 339");
		Assert.StartsWith("I scored 2500 points on Level 1 ", SocialUtilities.lastPost[3]);
		Assert.Equal("Success", EtceteraAndroid.alert.title);
		host.Run("alert Continue");
		SocialUtilities.lastPost = null;
		// A tap 4.5 seconds after sharing posts nothing, one at 5.1 seconds posts again, and
		// setting failWith turns the answer into an Error alert.
		host.Run("wait 4.5");
		host.Run("tap 264 339");
		Assert.Null(SocialUtilities.lastPost);
		host.Run("wait 0.6");
		SocialUtilities.failWith = "no network";
		host.Run("tap 264 339");
		Assert.NotNull(SocialUtilities.lastPost);
		Assert.Equal("Error", EtceteraAndroid.alert.title);
		Assert.Empty(Engine.errors);
	}

	[Theory]
	[InlineData("480 320", "font1x", "warning1x", 72, "(112, 48, 256, 64)")]
	[InlineData("960 640", "font2x", "warning2x", 160, "(224, 96, 512, 64)")]
	[InlineData("2048 1536", "font3x", "warning2x", 256, "(768, 276.5, 512, 128)")]
	[InlineData("1000 700", "font1x", "warning1x", 128, "(244, 105, 512, 64)")]
	public void TheLayoutFollowsTheScreenAndAnUnknownOneTakesThe800x480Layout(string screen, string font, string warning, int button, string title)
	{
		Host host = Play.Start();
		// After the screen size changes, a short wait lets a frame run before the level opens.
		host.Run("screen " + screen);
		host.Run("wait 0.01");
		Play.Open(host, 1);
		string look = host.Run("look");
		Assert.Contains("HUD Ammo: \"10/10\" " + font, look);
		Assert.Contains("HUD HighScore: \"High Score: 0\" " + font, look);
		Assert.Contains("HUD TrackingLostWarning: " + warning, look);
		Assert.Contains(", " + button + ", " + button + ")", look);
		// The title stays centred across its width, for example (1000 − 512) / 2 = 244 and (480 −
		// 256) / 2 = 112.
		Assert.Contains("Label \"How To Play\" " + title, look);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void LockedLevelsAreRefusedAndThePauseMenuStopsDragsResumesAndQuits()
	{
		Host host = Play.Start();
		host.Run("tap Level Select");
		host.Run("wait 1");
		// Level 8 is locked by default, so tapping it loads nothing.
		host.Run("tap Level 8");
		host.Run("wait 2");
		Assert.Null(Play.Root());
		host.Run("tap Back");
		host.Run("wait 1");
		Assert.Contains("Button \"Play\"", host.Run("look"));
		Play.Open(host, 1);
		host.Run("tap 400 240");
		host.Run("found");
		host.Run("tap Pause");
		string paused = host.Run("look");
		Assert.Contains("Button \"Resume\"", paused);
		Assert.Contains("Button \"Quit\"", paused);
		// While the game is paused, firing spends no ammo.
		Play.Fire(host);
		Assert.Contains("HUD Ammo: \"10/10\"", host.Run("look"));
		host.Run("tap Resume");
		Play.Fire(host);
		Assert.Contains("HUD Ammo: \"9/10\"", host.Run("look"));
		host.Run("tap Pause");
		host.Run("tap Quit");
		host.Run("wait 2");
		string menu = host.Run("look");
		Assert.Null(Play.Root());
		Assert.Contains("Button \"Play\"", menu);
		Assert.DoesNotContain("Resume", menu);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void LevelStatusesDefaultToSixOpenLevelsAndLockedChallenges()
	{
		using (var prefs = new Prefs("LevelStatus2\t1", "LevelStatus7\t0"))
		{
			Host host = Play.Start(prefs);
			host.Run("tap Level Select");
			host.Run("wait 1");
			string look = host.Run("look");
			// With no stored statuses, levels 1 to 6 are open and 7 to 9 locked; LevelStatus2 at 1
			// marks level 3 complete, and LevelStatus7 at 0 opens level 8.
			string[] expected = { "Open", "Open", "Complete", "Open", "Open", "Open", "Locked", "Open", "Locked" };
			for (int i = 0; i < 9; i++)
				Assert.Contains("Button \"Level " + (i + 1) + " " + expected[i] + "\"", look);
		}
	}

	[Fact]
	public void ReplacingALevelClearsTheTemporaryEffects()
	{
		Host host = Play.Level(1);
		Play.Fire(host);
		host.Run("hit Bullseye");
		GameObject effect = GameObject.Find("HitEffect(Clone)");
		// Detached and kept across loads, the effect survives the return to the menu but is gone
		// once a level is opened again.
		effect.transform.parent = null;
		Object.DontDestroyOnLoad(effect); // an effect that outlives its scene
		host.Run("tap Pause");
		host.Run("tap Quit");
		host.Run("wait 2");
		Assert.True(effect != null);
		Play.Open(host, 1);
		Assert.True(effect == null);
		Assert.Empty(Engine.errors);
	}
}
