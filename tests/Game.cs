using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game keeps static state: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts a new game: no scene, nothing saved, the normal set.</summary>
public abstract class Game
{
	protected Game ()
	{
		Engine.objects.Clear ();
		PlayerPrefs.DeleteAll ();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.quitting = false;
		taitoru.iti = 1;
		taitoru.toosi = 0;
		taitoru.timekei = 0;
		BGM.playsuteji = 0;
		Scenes.Register ();
	}
	
	/// <summary>Loads the scene and runs its first frame.</summary>
	protected static void Load (string scene)
	{
		SceneManager.LoadScene (scene);
		Engine.Frame ();
	}
	
	/// <summary>One command of the start, and what it printed.</summary>
	protected static string Play (string line)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		Program.Run (line);
		Console.SetOut (console);
		return printed.ToString ();
	}
	
	/// <summary>Presses each key for a frame, then lets go for a frame.</summary>
	protected static void Press (params string[] keys)
	{
		foreach (string key in keys)
		{
			Play (key);
			Play ("");
		}
	}
	
	protected static string Screen => Program.Screen ();
	
	protected static string Scene => Application.loadedLevelName;
	
	protected static bool Shown (string name) => GameObject.Find (name) != null;
	
	protected static Transform Player => GameObject.Find ("Player").transform;
}
