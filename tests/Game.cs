using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene as the example does, with what it prints captured; fails on a script's error.
/// </summary>
public abstract class Game : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter stdout = Console.Out, stderr = Console.Error;

	protected Game()
	{
		Console.SetOut(output);
		Console.SetError(output);
		PlayerPrefs.DeleteAll();
		RewindManager.StopRewind();
	}

	protected string Out { get { return output.ToString(); } }

	protected void Run(params string[] lines)
	{
		foreach (string line in lines) Program.Run(line);
	}

	/// <summary>
	/// Opens the play scene at the level, after setting the prefs that the menus would save.
	/// </summary>
	protected void Play(int mode = 0, int level = 0, int car = 0, int steer = 0, int language = 0)
	{
		PlayerPrefs.SetInt("LevelMode", mode);
		PlayerPrefs.SetInt("SelectedCar", car);
		PlayerPrefs.SetInt("SteerValue", steer);
		PlayerPrefs.SetInt("Language", language);
		PlayerPrefs.SetInt("Sound", PlayerPrefs.GetInt("Sound", 1));
		LevelSelection.current_levels_beg = LevelSelection.current_levels_adv = LevelSelection.current_levels_pro = level;
		Program.Start("1");
	}

	/// <summary>
	/// Passes both checkpoints with Car0, then parks it the right way round in all six zones.
	/// </summary>
	protected void Park()
	{
		Run("touch Car0 CheckPoint0", "touch Car0 CheckPoint1", "touch Back FrontPark");
		for (int i = 0; i < 6; i++) Run("touch Car0 Park" + i);
	}

	/// <summary>
	/// The URLs opened so far, in order.
	/// </summary>
	protected string[] Opened()
	{
		return Out.Split('\n').Where(l => l.StartsWith("open: ")).Select(l => l.Substring(6).Trim()).ToArray();
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static bool Shown(string name) { return GameObject.Find(name) != null; }

	protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	public void Dispose()
	{
		Console.SetOut(stdout);
		Console.SetError(stderr);
		Assert.DoesNotContain("error:", Out);
	}
}
