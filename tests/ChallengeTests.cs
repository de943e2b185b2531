/*
 * Plays the challenge levels through the Host's text commands, with preferences seeded by Prefs,
 * and checks the timer's text, the output of look, stored scores and level statuses, and the
 * alerts the game raises.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Levels 7-9: the countdown, the characters' turns and layouts, and the end of a run.</summary>
public class ChallengeTests
{
	static string Timer() { return GameObject.Find("Timer").GetComponent<GUIText>().text; }

	[Fact]
	public void Level7CountsDownAMinuteWithCharactersTakingTurnsThenUnlocksLevel8()
	{
		// Status 0 under index 6 opens level 7, which is locked by default.
		using (var prefs = new Prefs("LevelStatus6\t0"))
		{
			Host host = Play.Level(7, prefs);
			// Looking at 0.5, 1.5 and 2.5 seconds sees ready, set and go in turn, and by 3.5 the
			// timer reads 1:00.
			host.Run("wait 0.5");
			Assert.Contains("Texture \"ready\"", host.Run("look"));
			host.Run("wait 1");
			Assert.Contains("Texture \"set\"", host.Run("look"));
			host.Run("wait 1");
			Assert.Contains("Texture \"go\"", host.Run("look"));
			host.Run("wait 1");
			Assert.Equal("1:00", Timer());
			Assert.Contains("Shown: The Manager, Environment", host.Run("look"));
			Play.Ball(host, "Bullseye");
			// Characters take turns every 20 seconds of the minute: the Manager, then the Gossip,
			// then the Slacker.
			host.Run("wait 19");
			Assert.Contains("Shown: The Gossip, Environment", host.Run("look"));
			Play.Fire(host);
			host.Run("hit MediumScoreArea");
			Assert.StartsWith("The Gossip medium", Play.Texture("The Gossip"));
			host.Run("wait 20");
			Assert.Contains("Shown: The Slacker, Environment", host.Run("look"));
			host.Run("wait 20");
			Assert.Equal("0:00", Timer());
			host.Run("wait 3.2");
			string summary = host.Run("look");
			Assert.Contains("Label \"Round Results\"", summary);
			// 1500 is the bullseye's 1000 plus the medium area's 500, stored under 6HScore for
			// level index 6.
			Assert.Contains("Label \"Points: 1500\"", summary);
			Assert.Equal(1500, PlayerPrefs.GetInt("6HScore"));
			Assert.Equal(1, LevelStatus.Get(6));
			Assert.Equal(0, LevelStatus.Get(7));
			Assert.Equal("Challenge Level #2 Unlocked!", EtceteraAndroid.alert.message);
			// Tracked again after the end, the countdown stays over: the game logs no second end.
			var log = new StringWriter();
			TextWriter stderr = Console.Error;
			Console.SetError(log);
			foreach (string command in new[] { "lost", "found", "wait 3.5" })
				host.Run(command);
			Console.SetError(stderr);
			Assert.DoesNotContain("Time is up!", log.ToString());
			Assert.Empty(Engine.errors);
		}
	}

	[Fact]
	public void AChallengeLayoutIsNeverTheOneOfTheLastRun()
	{
		using (var prefs = new Prefs("LevelStatus6\t0"))
		{
			var seen = new HashSet<int>();
			int last = -1;
			float lastX = float.NaN;
			// Each of eight fresh starts must draw a layout from 0 to 4 other than the previous
			// one, with the Manager standing somewhere else each time.
			for (int run = 0; run < 8; run++)
			{
				Host host = Play.Start(prefs);
				Play.Open(host, 7);
				int layout = PlayerPrefs.GetInt("currScenario", -1);
				float x = GameObject.Find("The Manager").transform.position.x;
				Assert.InRange(layout, 0, 4);
				Assert.NotEqual(last, layout);
				Assert.NotEqual(lastX, x);
				seen.Add(layout);
				last = layout;
				lastX = x;
			}
			Assert.True(seen.Count > 2);
		}
	}

	[Fact]
	public void TheCountdownShowsMinutesAndSecondsAndItsEndBringsTheSummary()
	{
		using (var prefs = new Prefs("LevelStatus8\t0"))
		{
			Host host = Play.Challenge(9, prefs);
			var shown = new List<string>();
			// At most 130 half-second steps, 65 seconds, are read before the summary appears.
			for (int i = 0; i < 130 && !host.Run("look").Contains("Round Results"); i++)
			{
				shown.Add(Timer());
				host.Run("wait 0.5");
			}
			Assert.Contains("1:00", shown);
			Assert.Contains("0:30", shown);
			Assert.Contains("0:09", shown);
			Assert.Contains("0:00", shown);
			Assert.All(shown, t => Assert.Matches(@"^[01]:[0-5]\d$", t));
			host.Run("tap Level Select");
			Assert.Equal("Exit to Level Select?", EtceteraAndroid.alert.title);
			host.Run("alert Exit");
			host.Run("wait 1");
			Assert.Contains("Button \"Level 1 Open\"", host.Run("look"));
			Assert.Empty(Engine.errors);
		}
	}
}
