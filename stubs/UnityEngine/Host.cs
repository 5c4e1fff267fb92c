// Stand-in for the Unity engine (the host, which no registry serves): time, input, saved values,
// the application and scene loading, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class Time
	{
		public const float deltaTime = 1f / 60;
		public static float time;
		public static int frameCount;
	}

	public enum KeyCode
	{
		Escape,
		Backspace,
		RightShift,
		LeftShift,
	}

	/// <summary>Keys and buttons by Unity's names ("right", "z", "right shift", "Fire1"), as the host holds them.</summary>
	public static class Input
	{
		static HashSet<string> held = new HashSet<string> ();
		static HashSet<string> before = new HashSet<string> ();

		internal static void Hold (IEnumerable<string> names)
		{
			before = held;
			held = new HashSet<string> (names);
		}

		public static bool GetKey (string name)
		{
			return held.Contains (name);
		}

		public static bool GetKeyDown (string name)
		{
			return held.Contains (name) && !before.Contains (name);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return GetKeyDown (Regex.Replace (key.ToString (), "(?<=.)([A-Z])", " $1").ToLower ());
		}

		public static bool GetButtonDown (string buttonName)
		{
			return GetKeyDown (buttonName);
		}

		/// <summary>-1, 0 or 1 from the keys; no joystick here, so "axis3" and "axis4" are 0.</summary>
		public static float GetAxis (string axisName)
		{
			if (axisName == "Horizontal") {
				return Pair ("right", "d") - Pair ("left", "a");
			} else if (axisName == "Vertical") {
				return Pair ("up", "w") - Pair ("down", "s");
			}
			return 0;
		}

		static int Pair (string key, string other)
		{
			return GetKey (key) || GetKey (other) ? 1 : 0;
		}
	}

	/// <summary>Kept for the run of the program.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return values.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		WebGLPlayer,
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		/// <summary>Set by Quit: the host's loop ends.</summary>
		public static bool quitting;

		/// <summary>No browser here: prints the URL.</summary>
		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit ()
		{
			quitting = true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads first thing in the next frame, through the builder the host registered in Engine.scenes.</summary>
		public static void LoadScene (string sceneName)
		{
			Engine.next = sceneName;
		}
	}
}
