using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: the engine's part. Loads the title, then plays one command a line from standard input:
/// "[N] key,key" holds those keys for N frames (an empty line is one frame with nothing held);
/// "click METHOD" calls that method on the scene's scripts, as a UI button does.
/// </summary>
public static class Program
{
	/// <summary>Frames at 1/60 s of the clock each, since jikann times play with the clock.</summary>
	static bool realTime;
	
	public static void Main ()
	{
		realTime = true;
		Scenes.Register ();
		UnityEngine.SceneManagement.SceneManager.LoadScene ("taitoru");
		Engine.Frame ();
		string line;
		while (!Application.quitting && (line = Console.ReadLine ()) != null)
		{
			Run (line);
			Console.WriteLine (Screen ());
		}
	}
	
	public static void Run (string line)
	{
		string[] words = line.Trim ().Split (' ', 2);
		if (words[0] == "click")
		{
			foreach (GameObject shown in Engine.objects.Where (o => o.activeInHierarchy).ToArray ())
			{
				shown.SendMessage (words[1]);
			}
			Engine.Frame ();
			return;
		}
		int frames;
		if (int.TryParse (words[0], out frames))
		{
			line = words.Length > 1 ? words[1] : "";
		}
		else
		{
			frames = 1;
		}
		Stopwatch clock = Stopwatch.StartNew ();
		string[] keys = line.Split (',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		for (int i = 0; i < frames && !Application.quitting; i++)
		{
			Engine.Frame (keys);
			while (realTime && clock.Elapsed.TotalSeconds < (i + 1) * Time.deltaTime)
			{
				Thread.Sleep (1);
			}
		}
	}
	
	/// <summary>The scene, the texts shown, the shown buttons and panels, and the player's position.</summary>
	public static string Screen ()
	{
		GameObject[] shown = Engine.objects.Where (o => o.activeInHierarchy).ToArray ();
		string texts = string.Join (" | ", shown.Select (o => o.GetComponent<Text> ()).Where (t => t != null && t.text != "").Select (t => t.text));
		string panels = string.Join (" ", shown.Where (o => o.GetComponents<Component> ().Length == 1).Select (o => o.name));
		yunikonn player = shown.Select (o => o.GetComponent<yunikonn> ()).FirstOrDefault (p => p != null);
		return "[" + Application.loadedLevelName + "] " + texts + " || shown: " + panels + (player == null ? "" : " || player " + player.transform.position);
	}
}
