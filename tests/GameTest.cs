using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ChartboostSDK;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts the example's scenes afresh for each test, with no state left from the one before.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter log = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected GameTest ()
	{
		Engine.Reset ();
		HealthScript.prisonerDeathCount = 0;
		GeneratePrisoners.currentGameLevel = GeneratePrisoners.GameLevel.Easy;
		MainMenu.backFromGame = false;
		BGSoundScript.instance = null;
		LoadingTimer.iterator = 0;
		((HashSet<CBLocation>)typeof (Chartboost).GetField ("cached", BindingFlags.NonPublic | BindingFlags.Static).GetValue (null)).Clear ();
		Console.SetOut (log);
		Scenes.Start ();
	}

	/// <summary>A script's exception, printed as Unity's console would, fails the test.</summary>
	public void Dispose ()
	{
		Console.SetOut (console);
		Assert.DoesNotMatch ("(?m)^\\w+Exception: ", log.ToString ());
	}

	protected static void Run (params string[] commands)
	{
		foreach (string c in commands) Host.Run (c);
	}

	protected static void Wait (float seconds) { Host.Wait (seconds); }
	protected static GameObject Obj (string name) { return Engine.Find (name); }
	protected static T Get<T> (string name) { return Engine.Find (name).GetComponent<T> (); }
	protected static bool Flag (string name, string parameter) { return Get<Animator> (name).GetBool (parameter); }
	protected static void Call (string name, string method, string arg = null) { Host.Call (Obj (name), method, arg); }

	/// <summary>What MainMenu leaves behind for an arena level: the mode and the level, then its scene.</summary>
	protected static void Arena (GeneratePrisoners.GameLevel mode, int level, float wait = 0.2f)
	{
		GeneratePrisoners.currentGameLevel = mode;
		PlayerPrefs.SetInt ("LevelSelected", level);
		Run ("load 1");
		Wait (wait);
	}

	/// <summary>A contact that begins and ends at once: a weapon's swing through its target.</summary>
	protected static void Hit (string weapon, string target)
	{
		Run ("touch " + weapon + " " + target, "part " + weapon + " " + target);
	}
}
