/*
 * Plays the stage scenes through Program.Run and checks movement, hazards, the goal, the all-stage
 * run carried in taitoru's statics and the cameras. Tests never call Main, so realTime stays false
 * and frames run without waiting; clock time passes only where a test sleeps. Goal starts the
 * player at 23.5, the edge of the goal box at 24.
 */
using System.Threading;
using UnityEngine;
using Xunit;

public class StageTests : Game
{
	/// <summary>Puts the player at the goal's edge and runs into it.</summary>
	static void Goal ()
	{
		Player.position = new Vector3 (23.5f, 0, 0);
		Play ("right");
		Play ("100");
	}
	
	[Fact]
	public void ReachingTheGoalShowsTheClearPanelAndSavesTheTime ()
	{
		Load ("taitoru");
		// Confirm on the title, confirm stage 1, then run right with two jumps, past the blocks at
		// 8 and 16.
		foreach (string line in new[] { "z", "20", "z", "30", "50 right", "right,z", "80 right", "right,z" })
		{
			Play (line);
		}
		// This second of sleep is what the stage clock counts, so the best time saved is 1 and the
		// panel shows 00:01.
		Thread.Sleep (1000);
		Play ("110 right");
		Play ("100");
		Assert.True (Shown ("ClearPanel") && Shown ("Guide"));
		Assert.Contains ("Higeh Score!", Screen);
		Assert.Contains ("Time 00:01", Screen);
		Assert.Equal (1, PlayerPrefs.GetInt ("ScoreA1"));
	}
	
	[Theory]
	[InlineData (0, "z", "x")]
	[InlineData (1, "x", "z")]
	public void RunJumpAndDashByTheKeyLayout (int layout, string jump, string dash)
	{
		PlayerPrefs.SetInt ("kiisuta", layout);
		Load ("Stage1-1");
		Play ("30 right");
		// 30 frames are 0.5 s, and at speedZ 6 that brings x to 3.
		Assert.Equal (3f, Player.position.x, 1);
		Play (jump);
		Play ("10");
		Assert.InRange (Player.position.y, 0.5f, 2f);
		Play ("60");
		float x = Player.position.x;
		Play (dash);
		Play ("5");
		Assert.InRange (Player.position.x - x, 1.2f, 1.5f);
		Assert.True (Shown ("AfterImage(Clone)"));
		// 30 frames are 0.5 s, longer than the after-image's 0.3 s particle duration.
		Play ("30");
		Assert.False (Shown ("AfterImage(Clone)"));
	}
	
	[Fact]
	public void JumpJustAfterADashGoesHigher ()
	{
		Load ("Stage1-1");
		Play ("x");
		Play ("");
		Play ("z");
		Play ("20");
		Assert.True (Player.position.y > 3);
	}
	
	[Theory]
	[InlineData (7)]
	[InlineData (15)]
	public void TouchingAHazardRestartsTheStage (float start)
	{
		Load ("Stage1-1");
		GameObject player = Player.gameObject;
		// At 6 units a second, 10 frames cover 1 unit: from 7 to the solid block's edge at 7.5, or
		// from 15 to the trigger's edge at 15.5.
		player.transform.position = new Vector3 (start, 0, 0);
		Play ("10 right");
		Assert.True (Shown ("Smoke(Clone)"));
		Play ("40");
		Assert.Equal ("Stage1-1", Scene);
		Assert.NotSame (player, Player.gameObject);
		Assert.Equal (0f, Player.position.x);
	}
	
	[Theory]
	[InlineData (0, 30, true)]
	[InlineData (40, 30, true)]
	[InlineData (20, 20, false)]
	public void AllStageRunSavesScoreA5WhenItBeatsTheRecord (int record, int saved, bool newRecord)
	{
		PlayerPrefs.SetInt ("ScoreA5", record);
		taitoru.toosi = 1;
		taitoru.timekei = 30;
		Load ("Stage1-4");
		Goal ();
		Assert.Equal (saved, PlayerPrefs.GetInt ("ScoreA5"));
		// The run's last stage saves only the all-run total; a record of 0 counts as none, and a
		// lower record of 20 stays.
		Assert.Equal (0, PlayerPrefs.GetInt ("ScoreA4"));
		Assert.Equal (newRecord, Screen.Contains ("Higeh Score!"));
	}
	
	[Fact]
	public void AllStageRunCarriesTheTimeOnAndUnlocksTheHiddenSetOnce ()
	{
		taitoru.toosi = 1;
		taitoru.timekei = 5;
		Load ("Stage1-1");
		for (int stage = 2; stage <= 4; stage++)
		{
			Goal ();
			Assert.Equal ("Stage1-" + stage, Scene);
			Assert.Contains ("Time 00:54", Screen);
		}
		Goal ();
		Assert.True (Shown ("AllPlayGuide") && Shown ("UraUnlocked") && !Shown ("Guide"));
		Assert.Equal (1, PlayerPrefs.GetInt ("ura1deru"));
		// Clearing the set again, with ura1deru already saved, no longer shows the unlock notice.
		Load ("Stage1-4");
		Goal ();
		Assert.True (Shown ("AllPlayGuide") && !Shown ("UraUnlocked"));
	}
	
	[Fact]
	public void EscapeRestartsTheStageAndBackspaceGivesUp ()
	{
		Load ("Stage1-2");
		Play ("10 right");
		GameObject player = Player.gameObject;
		Play ("escape");
		Play ("30");
		Assert.Equal ("Stage1-2", Scene);
		Assert.NotSame (player, Player.gameObject);
		Play ("backspace");
		Play ("30");
		Assert.Equal ("StageA", Scene);
	}
	
	[Fact]
	public void AllStageTimerCountsDownAndEndsThePlayPastZero ()
	{
		taitoru.toosi = 1;
		taitoru.timekei = 10;
		Load ("Stage1-2");
		Assert.Contains ("Time 00:49", Screen);
		// A carried time of 60 runs out at once, so the play ends before the player leaves x 0.
		taitoru.timekei = 60;
		Load ("Stage1-2");
		Play ("10 right");
		Assert.True (Shown ("TimeOverPanel"));
		Assert.Contains ("Stage1-2まで到達！", Screen);
		Assert.Equal (0f, Player.position.x);
	}
	
	[Fact]
	public void CamerasFollowThePlayerAndTurn ()
	{
		Load ("Stage1-1");
		Play ("30 right");
		float x = Player.position.x;
		Assert.Equal (x, GameObject.Find ("Camera").transform.position.x, 3);
		Assert.InRange (GameObject.Find ("Camera2").transform.position.x, 0.1f, x - 0.1f);
		Play ("120");
		// Camera keeps the player's x while Camera2 lags at followSpeed 5 and catches up within 2
		// s; a forward x of 0.5 means Camera3 has turned 30 degrees about y.
		Assert.Equal (x, GameObject.Find ("Camera2").transform.position.x, 1);
		Vector3 forward = GameObject.Find ("Camera3").transform.TransformDirection (new Vector3 (0, 0, 1));
		Assert.Equal (0.5f, forward.x, 2);
	}
}
