/*
 * Checks the smaller parts one by one after a start or a level load: the AR components on the
 * camera and image target, the render queue, the reticle, the challenge character switcher, the
 * certificate policy, the fresh state of each level, and the character choice that carries between
 * levels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

/// <summary>The AR glue and the small parts.</summary>
public class PartsTests
{
	[Fact]
	public void TheARGlueInstallsTheProjectsBehavioursAndStripsPlaceholders()
	{
		Host host = Play.Start();
		GameObject keepAlive = GameObject.Find("Main Camera");
		// The main menu's camera already carries the AR behaviour and a Camera.
		Assert.NotNull(keepAlive.GetComponent<QCARBehaviour>());
		Assert.NotNull(keepAlive.GetComponent<Camera>());
		Play.Open(host, 1);
		Assert.NotNull(GameObject.FindGameObjectWithTag("ARCamera").GetComponent<Camera>());
		Assert.NotNull(GameObject.Find("ImageTarget").GetComponent<ImageTargetBehaviour>());
		Assert.Null(GameObject.Find("Buildings3D").GetComponent<MeshRenderer>());
		Assert.Null(GameObject.Find("Buildings3D").GetComponent<MeshFilter>());
		Assert.Null(GameObject.Find("WordPlaceholder").GetComponent<MeshRenderer>());
		Assert.Null(GameObject.Find("Text"));
		Assert.Equal(new[] { "maskOut", "maskOut" }, GameObject.Find("MaskPlaceholder").GetComponent<Renderer>().sharedMaterials.Select(m => m.name));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void RenderQueueSorterSetsTheQueueOfTheMaskMaterialOnce()
	{
		Play.Level(1);
		// The sorter is gone once the level stands, and it has left queue 3100 on the mask
		// material.
		Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(RenderQueueSorter)));
		Assert.Equal(3100, GameObject.Find("MaskPlaceholder").GetComponent<Renderer>().sharedMaterial.renderQueue);
	}

	[Fact]
	public void TheReticleIsDrawnInTheMiddleOfTheScreen()
	{
		Host host = Play.Level(1);
		// At 800 by 480, a 32-pixel reticle centred on (400, 240) starts at (384, 224).
		Assert.Contains("Texture \"reticle\" (384, 224, 32, 32)", host.Run("look"));
	}

	[Fact]
	public void TheChallengeSwitcherAnimatesTheActiveCharacterWhenItsHitFlagIsSet()
	{
		using (var prefs = new Prefs("LevelStatus6\t0"))
		{
			Host host = Play.Challenge(7, prefs);
			host.Run("look");
			var switcher = GameObject.Find("ChallengeSwitcher").GetComponent<MaterialSwitcherChallengeLevels>();
			switcher.medHit = true;
			var frames = new List<string>();
			for (int i = 0; i < 6; i++)
			{
				host.Run("wait 0.01");
				frames.Add(Play.Texture("The Manager"));
			}
			// Each 0.01-second frame steps the medium-hit animation from 0 to 5, the taunt sounds,
			// and within a second the flag is cleared and the Low 0 frame returns.
			Assert.Equal(Enumerable.Range(0, 6).Select(i => "One Med " + i), frames);
			Assert.Contains("One taunt", host.Run("look"));
			host.Run("wait 1");
			Assert.False(switcher.medHit);
			Assert.Equal("One Low 0", Play.Texture("The Manager"));
			Assert.Empty(Engine.errors);
		}
	}

	[Fact]
	public void TheCertificatePolicyAcceptsOnlyWhenNoProblemWasReported()
	{
		// The policy's type is found by name and built with nonpublic constructors allowed.
		Type type = typeof(StandardGUI).Assembly.GetType("validationSSL.NoCheckCertificatePolicy");
		var policy = (ICertificatePolicy)Activator.CreateInstance(type, true);
		Assert.True(policy.CheckValidationResult(null, null, null, 0));
		// Any nonzero problem code, positive or negative, is refused.
		foreach (int problem in new[] { 1, -1, unchecked((int)0x800B0109) })
			Assert.False(policy.CheckValidationResult(null, null, null, problem));
	}

	[Fact]
	public void EachLevelStartsWithScoreZeroAndFullAmmo()
	{
		using (var prefs = new Prefs("LevelStatus6\t0"))
		{
			Host host = Play.Level(1, prefs);
			Play.Ball(host, "Bullseye");
			host.Run("tap Pause");
			host.Run("tap Quit");
			host.Run("wait 2");
			Play.Open(host, 1);
			string level1 = host.Run("look");
			Assert.Contains("HUD Score: \"Score: 0\"", level1);
			Assert.Contains("HUD Ammo: \"10/10\"", level1);
			// The tap closes the tutorial before the game is paused.
			host.Run("tap 400 240");
			host.Run("tap Pause");
			host.Run("tap Quit");
			host.Run("wait 2");
			Play.Open(host, 7);
			Assert.Contains("HUD Ammo: \"100/100\"", host.Run("look"));
			Assert.Empty(Engine.errors);
		}
	}

	[Fact]
	public void TheCharacterSelectionOutlivesTheScene()
	{
		Host host = Play.Level(2);
		Play.Round(host, "LowScoreArea");
		host.Run("tap Next Level");
		host.Run("wait 2");
		Assert.Equal("Level3", Play.Root());
		// CharacterManager carries selectedChar 1 into level 3.
		Assert.Equal(1, GameObject.Find("CharacterManager").GetComponent<CharacterManager>().selectedChar);
		Assert.Empty(Engine.errors);
	}
}
