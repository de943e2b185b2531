using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>What a player does, as host commands.</summary>
static class Play
{
	/// <summary>A fresh game on an 800x480 screen, at the main menu.</summary>
	public static Host Start(string prefs = null)
	{
		var host = new Host(prefs);
		host.Run("screen 800 480");
		host.Run("wait 0.01");
		return host;
	}

	/// <summary>Opens level n from the menus; ready: the tutorial closed and the target tracked.</summary>
	public static Host Level(int n, string prefs = null, bool ready = true)
	{
		Host host = Start(prefs);
		Open(host, n);
		if (ready)
		{
			host.Run("tap 400 240");
			host.Run("found");
		}
		return host;
	}

	/// <summary>A challenge level past "ready", "set", "go".</summary>
	public static Host Challenge(int n, string prefs)
	{
		Host host = Level(n, prefs);
		host.Run("wait 3.5");
		return host;
	}

	public static void Open(Host host, int n)
	{
		if (n == 1)
			host.Run("tap Play");
		else
		{
			host.Run("tap Level Select");
			host.Run("wait 1");
			host.Run("tap Level " + n);
		}
		host.Run("wait 2");
	}

	/// <summary>Touches the ball at rest, pulls it down to y and lets go.</summary>
	public static void Fire(Host host, int pullTo = 60)
	{
		foreach (string command in new[] { "drag 400 144", "drag 400 100", "drag 400 " + pullTo, "release", "wait 0.1" })
			host.Run(command);
	}

	/// <summary>Fires a ball that strikes the area, and waits until the next one is ready.</summary>
	public static void Ball(Host host, string area)
	{
		Fire(host);
		host.Run("hit " + area);
		host.Run("wait 1.5");
	}

	/// <summary>Ten balls on the area, then the summary.</summary>
	public static void Round(Host host, string area)
	{
		for (int i = 0; i < 10; i++)
			Ball(host, area);
		host.Run("wait 2");
	}

	/// <summary>The ball held at the bottom of the screen.</summary>
	public static GameObject HeldBall()
	{
		return GameObject.FindGameObjectsWithTag("Slingshot").Single(b => b.transform.parent.name.StartsWith("ARCamera"));
	}

	public static string Texture(string character)
	{
		return GameObject.Find(character).GetComponent<Renderer>().sharedMaterial.textures["_MainTex"].name;
	}

	public static string Root()
	{
		GameObject root = StandardGUI.instance.currentlyLoadedLevelRoot;
		return root == null ? null : root.name;
	}
}

/// <summary>A PlayerPrefs file with the given "key\tvalue" lines, deleted at the end.</summary>
sealed class Prefs : IDisposable
{
	public readonly string Path = System.IO.Path.GetTempFileName();

	public Prefs(params string[] lines) { File.WriteAllLines(Path, lines); }

	public void Dispose() { File.Delete(Path); }

	public static implicit operator string(Prefs prefs) { return prefs.Path; }
}
