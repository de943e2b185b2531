/*
 * Exercises levels 1 to 6 through Play and Host: each test sets up the scene with helpers such as
 * Level, Fire, Ball and Round, drives it with commands like tap, drag, camera, hit and wait, and
 * checks the text of look, the HUD, stored PlayerPrefs and level statuses, and that Engine.errors
 * stays empty.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Levels 1-6: tracking, aiming, range, scoring, missed balls, round end and the rules they rest on.</summary>
public class LevelTests
{
	[Fact]
	public void PlayLoadsLevel1BehindAFadeThatClearsWhenTheLevelStands()
	{
		Host host = Play.Start();
		string menu = host.Run("look");
		Assert.Contains("Button \"Play\"", menu);
		Assert.Contains("Button \"Level Select\"", menu);
		host.Run("tap Play");
		// Play first raises the progress dialog, and 0.3 seconds later a blank box covers the
		// whole 800 by 480 screen until the level has loaded.
		Assert.Equal("Loading", EtceteraAndroid.progressDialog);
		host.Run("wait 0.3");
		Assert.Contains("Box \"\" (0, 0, 800, 480)", host.Run("look"));
		host.Run("wait 2");
		string level = host.Run("look");
		Assert.Equal("Level1", Play.Root());
		Assert.Contains("HUD Ammo: \"10/10\"", level);
		Assert.DoesNotContain("Box \"\" (0, 0, 800, 480)", level);
		Assert.DoesNotContain("Button \"Play\"", level);
		Assert.Null(EtceteraAndroid.progressDialog);
		Assert.NotNull(GameObject.Find("CharacterManager"));
		Assert.NotNull(GameObject.Find("BravatecSocialCallback"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TrackingShowsTheSceneAndLosingItShowsTheWarning()
	{
		// Here the level opens with tracking not found; the tap at the screen's centre closes the
		// tutorial, as it does in the tutorial test.
		Host host = Play.Level(1, ready: false);
		host.Run("tap 400 240");
		host.Run("wait 0.1");
		string lost = host.Run("look");
		Assert.Contains("Label \"Center the image target within this frame to play.\"", lost);
		Assert.Contains("HUD TrackingLostWarning: warning1x", lost);
		Assert.Contains("Shown: \n", lost);
		host.Run("found");
		string found = host.Run("look");
		Assert.Contains("Shown: The Manager, Environment", found);
		Assert.DoesNotContain("TrackingLostWarning", found);
		Assert.DoesNotContain("Center the image target", found);
		host.Run("lost");
		// Losing tracking again brings back exactly the first lost view.
		Assert.Equal(lost, host.Run("look"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PullingTheBallDownAndLettingGoFiresItWithThePullBack()
	{
		Host host = Play.Start();
		// The slider at half gives the volume of 0.5 that the sounds report below.
		host.Run("tap 448 352"); // the sound slider, half way
		Play.Open(host, 1);
		host.Run("tap 400 240");
		host.Run("found");
		Camera camera = GameObject.FindGameObjectWithTag("ARCamera").GetComponent<Camera>();
		GameObject ball = Play.HeldBall();
		Vector3 rest = camera.WorldToScreenPoint(ball.transform.position);
		// The held ball rests at screen point (400, 144) and follows the drag.
		Assert.Equal(400f, rest.x, 1);
		Assert.Equal(144f, rest.y, 1);
		host.Run("drag 400 144");
		host.Run("drag 400 100");
		Assert.Equal(100f, camera.WorldToScreenPoint(ball.transform.position).y, 1);
		// Releasing at 60 pulls back 144 − 60 = 84 pixels, while the second shot below, at 100,
		// pulls back only 44, and the forward speeds keep that ratio.
		host.Run("drag 400 60");
		host.Run("release");
		host.Run("wait 0.1");
		// A fired ball leaves the camera for the image target.
		Assert.Equal("ImageTarget", ball.transform.parent.name);
		float far = ball.GetComponent<Rigidbody>().velocity.z;
		string look = host.Run("look");
		Assert.Contains("HUD Ammo: \"9/10\"", look);
		Assert.Contains("Sounds: slingshotPull (0.5), slingshotWhoosh (0.5)", look);

		host.Run("wait 2");
		ball = Play.HeldBall();
		Play.Fire(host, 100);
		float near = ball.GetComponent<Rigidbody>().velocity.z;
		Assert.Equal(84f / 44f, far / near, 2);
		Assert.Contains("HUD Ammo: \"8/10\"", host.Run("look"));
		Assert.Empty(Engine.errors);
	}

	[Theory]
	[InlineData("-6.1", true)]
	[InlineData("-5.9", false)]
	[InlineData("-15.9", true)]
	[InlineData("-16.1", false)]
	public void TheBallPlaysOnlyBetween3And13UnitsFromTheTarget(string cameraZ, bool inRange)
	{
		// With camera z just inside -6 or -16 the ball stays in play; just outside, it is hidden,
		// the out-of-range label shows, and firing neither launches it nor spends ammo.
		Host host = Play.Level(1);
		host.Run("camera 0 0 " + cameraZ);
		host.Run("wait 0.1");
		GameObject ball = Play.HeldBall();
		Assert.Equal(inRange, ball.GetComponent<Renderer>().enabled);
		Assert.Equal(!inRange, host.Run("look").Contains("Label \"Out of Range!  You are too close or too far away.\""));
		Play.Fire(host);
		Assert.Equal(inRange ? "ImageTarget" : "ARCamera", ball.transform.parent.name);
		Assert.Contains(inRange ? "HUD Ammo: \"9/10\"" : "HUD Ammo: \"10/10\"", host.Run("look"));
	}

	[Fact]
	public void ABullseyeScoresAndAnimatesTheHitThenTheBallGoesInAPuff()
	{
		Host host = Play.Level(1);
		GameObject ball = Play.HeldBall();
		Play.Fire(host);
		host.Run("hit Bullseye");
		string seen = host.Run("look");
		Assert.Contains("HUD Score: \"Score: 1000\"", seen);
		Assert.StartsWith("The Manager bullseye", Play.Texture("The Manager"));
		Assert.NotNull(GameObject.Find("HitEffect(Clone)"));
		Transform text = GameObject.Find("+1000(Clone)").transform;
		float y = text.position.y;
		host.Run("wait 0.5");
		// Half a second on, the +1000 text has risen, grown and faded.
		Assert.True(text.position.y > y + 0.3f);
		Assert.True(text.localScale.x > 1.1f);
		Assert.True(text.GetComponent<Renderer>().material.color.a < 0.9f);
		Assert.True(ball != null);
		host.Run("wait 0.6");
		// By 1.1 seconds the ball is gone in a puff and the character's texture is back to its
		// first low frame.
		Assert.True(ball == null);
		Assert.NotNull(GameObject.Find("SmokePuff(Clone)"));
		Assert.Equal("The Manager low 0", Play.Texture("The Manager"));
		seen += host.Run("look");
		Assert.Contains("impact (1), bullseye (1)", seen);
		Assert.Contains("poof (1)", seen);
		Assert.Single(Regex.Matches(seen, "The Manager taunt"));
		Assert.Empty(Engine.errors);
	}

	[Theory]
	[InlineData("-10", "Bullseye", 1000, 1)]
	[InlineData("-10.5", "MediumScoreArea", 500, 3)]
	[InlineData("-12.9", "LowScoreArea", 250, 3)]
	[InlineData("-13.1", "Bullseye", 1000, 5)]
	[InlineData("-16.9", "MediumScoreArea", 500, 5)]
	[InlineData("-17.5", "LowScoreArea", 250, 1)]
	public void AreasScoreTimesTheMultiplierOfTheCameraDistance(string cameraZ, string area, int points, int multiplier)
	{
		// The camera moves after the shot, so the multiplier comes from its place at the hit: at
		// -12.9 a LowScoreArea scores 250 × 3 = 750 and the HUD shows 3x, while a multiplier of 1
		// shows nothing.
		Host host = Play.Level(1);
		Play.Fire(host);
		host.Run("camera 0 0 " + cameraZ);
		host.Run("hit " + area);
		string look = host.Run("look");
		Assert.Contains("HUD Score: \"Score: " + points * multiplier + "\"", look);
		Assert.Contains("HUD Multiplier: \"" + (multiplier == 1 ? "" : multiplier + "x") + "\"", look);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(7)]
	public void ABallScoresOnce(int level)
	{
		using (var prefs = new Prefs("LevelStatus6\t0"))
		{
			Host host = level == 1 ? Play.Level(1) : Play.Challenge(level, prefs);
			Play.Fire(host);
			// A first hit prints nothing; a second hit by the same ball passes through, and
			// neither it nor the medium area adds to the 1000.
			Assert.Equal("", host.Run("hit Bullseye"));
			Assert.Contains("passes through", host.Run("hit Bullseye"));
			host.Run("hit MediumScoreArea");
			Assert.Contains("HUD Score: \"Score: 1000\"", host.Run("look"));
			Assert.Empty(Engine.errors);
		}
	}

	[Fact]
	public void AMissedBallIsRemovedAndTheNextOneSpawns()
	{
		Host host = Play.Level(1);
		GameObject ball = Play.HeldBall();
		Play.Fire(host);
		// A missed ball still stands at 0.2 seconds and is gone by 2.2, with a fresh ball held.
		host.Run("wait 0.2");
		Assert.True(ball != null);
		host.Run("wait 2");
		Assert.True(ball == null);
		Assert.NotSame(ball, Play.HeldBall());
		string look = host.Run("look");
		Assert.Contains("HUD Ammo: \"9/10\"", look);
		Assert.Contains("HUD Score: \"Score: 0\"", look);
		Assert.Contains("poof (1)", look);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheRoundEndsAtZeroAmmoWithTheSummaryAndStoresTheBest()
	{
		Host host = Play.Level(1);
		for (int i = 0; i < 10; i++)
			Play.Ball(host, "Bullseye");
		string outOfAmmo = host.Run("look");
		Assert.Contains("HUD Ammo: \"Out of Ammo!\"", outOfAmmo);
		Assert.DoesNotContain("Round Results", outOfAmmo);
		// The summary comes only after a further two seconds.
		host.Run("wait 2");
		string summary = host.Run("look");
		Assert.Contains("Label \"Round Results\"", summary);
		Assert.Contains("Label \"Points: 10000 / 50K\"", summary);
		// Level 1's best score is stored under index 0, and the level is marked complete.
		Assert.Equal(10000, PlayerPrefs.GetInt("0HScore"));
		Assert.Equal(1, LevelStatus.Get(0));
		host.Run("tap Replay");
		host.Run("wait 2");
		string replay = host.Run("look");
		Assert.Contains("HUD HighScore: \"High Score: 10000\"", replay);
		Assert.Contains("HUD Ammo: \"10/10\"", replay);
		Assert.Empty(Engine.errors);
	}

	[Theory]
	[InlineData(1, "Bullseye", 9999, 10000)]
	[InlineData(1, "Bullseye", 10000, 10000)]
	[InlineData(2, "LowScoreArea", 2499, 2500)]
	[InlineData(2, "LowScoreArea", 2501, 2501)]
	public void AHighScoreIsReplacedOnlyByAStrictlyHigherOneUnderItsLevelsKey(int level, string area, int before, int after)
	{
		// Level 1 checks 0HScore and leaves 1HScore alone, and level 2 does the reverse; ten
		// bullseyes make 10000 and ten low-area hits make 2500, so 10000 replaces 9999 but not
		// 10000, and the name key is written only on a change.
		string key = (level - 1) + "HScore", other = (2 - level) + "HScore";
		using (var prefs = new Prefs(key + "\t" + before))
		{
			Host host = Play.Level(level, prefs);
			Assert.Contains("HUD HighScore: \"High Score: " + before + "\"", host.Run("look"));
			Play.Round(host, area);
			Assert.Equal(after, PlayerPrefs.GetInt(key));
			Assert.Equal(after != before, PlayerPrefs.HasKey(key + "Name"));
			Assert.Equal(0, PlayerPrefs.GetInt(other));
		}
	}

	[Theory]
	[InlineData(5, "Bullseye", true)]
	[InlineData(4, "Bullseye", false)]
	[InlineData(5, "MediumScoreArea", false)]
	public void Level7OpensOnlyWithAllSixLevelsComplete(int completeBefore, string area, bool unlocked)
	{
		// Status 1 goes to the first completeBefore indices, and the other levels keep their
		// defaults.
		using (var prefs = new Prefs(Enumerable.Range(0, completeBefore).Select(i => "LevelStatus" + i + "\t1").ToArray()))
		{
			Host host = Play.Level(6, prefs);
			Play.Round(host, area);
			// Completing level 6 opens index 6 only when the other five are complete; a
			// medium-area round opens nothing, and Next Level then stays on Level6 behind a Level
			// Locked alert.
			Assert.Equal(unlocked ? 0 : -1, LevelStatus.Get(6));
			if (unlocked)
			{
				Assert.Equal("Congratulations!", EtceteraAndroid.alert.title);
				host.Run("alert Continue");
				Assert.True(PlayerPrefs.HasKey("UnlockChallenge1"));
			}
			else
				Assert.Null(EtceteraAndroid.alert);
			host.Run("tap Next Level");
			host.Run("wait 2");
			Assert.Equal(unlocked ? "Level7" : "Level6", Play.Root());
			Assert.Equal(unlocked ? null : "Level Locked", EtceteraAndroid.alert == null ? null : EtceteraAndroid.alert.title);
		}
	}

	[Fact]
	public void TheTutorialShowsAtStartAndBlocksDragsUntilTapped()
	{
		Host host = Play.Level(1, ready: false);
		host.Run("found");
		// The tutorial blocks firing until it is tapped away.
		Assert.Contains("Label \"How To Play\"", host.Run("look"));
		Play.Fire(host);
		Assert.Contains("HUD Ammo: \"10/10\"", host.Run("look"));
		host.Run("tap 400 240");
		Play.Fire(host);
		string closed = host.Run("look");
		Assert.DoesNotContain("How To Play", closed);
		Assert.Contains("HUD Ammo: \"9/10\"", closed);

		// Unticking Help at startup skips the tutorial on level 1, yet challenge level 8 still
		// opens with its Challenge Mode! notice, which the countdown clears, and challenge ammo is
		// 100.
		host = Play.Start();
		host.Run("tap Help at startup");
		Play.Open(host, 1);
		Assert.DoesNotContain("How To Play", host.Run("look"));
		Assert.Empty(Engine.errors);

		using (var prefs = new Prefs("LevelStatus7\t0"))
		{
			host = Play.Start(prefs);
			host.Run("tap Help at startup");
			Play.Open(host, 8);
			Assert.Contains("Label \"Challenge Mode!\"", host.Run("look"));
			host.Run("tap 400 240");
			host.Run("found");
			host.Run("wait 3.5");
			Assert.DoesNotContain("Challenge Mode!", host.Run("look"));
			Play.Fire(host);
			Assert.Contains("HUD Ammo: \"99/100\"", host.Run("look"));
		}
	}
}
