/*
 * Drives the stage select through the start's commands, checking the saved best times shown, how
 * many items are offered, where confirm leads, and switching between the normal and hidden sets.
 * ClearAll saves 60 for each of ScoreA1 to ScoreA5.
 */
using UnityEngine;
using Xunit;

public class StageSelectTests : Game
{
	static void ClearAll ()
	{
		for (int i = 1; i <= 5; i++)
		{
			PlayerPrefs.SetInt ("ScoreA" + i, 60);
		}
	}
	
	[Fact]
	public void ShowsBestTimesAndOneMoreItemPerClear ()
	{
		PlayerPrefs.SetInt ("ScoreA1", 125);
		Load ("StageA");
		// A saved 125 reads as 02:05, two minutes and five seconds.
		Assert.Contains ("１-１　　　Time 02:05", Screen);
		Assert.Contains ("１-２　　　Time 00:00", Screen);
		Assert.False (Shown ("Entry3"));
		Press ("down");
		Assert.True (Shown ("> 2"));
		Press ("down");
		Assert.True (Shown ("> 1"));
	}
	
	[Fact]
	public void OffersAtMostFiveItems ()
	{
		ClearAll ();
		Load ("StageA");
		Press ("up");
		Assert.True (Shown ("> All"));
	}
	
	[Theory]
	[InlineData (3, "Stage1-3", "Time 00:00")]
	[InlineData (5, "Stage1-1", "Time 00:59")]
	public void ConfirmOpensTheStageOrTheAllStageRun (int item, string stage, string time)
	{
		ClearAll ();
		Load ("StageA");
		for (int i = 1; i < item; i++)
		{
			Press ("down");
		}
		Press ("z");
		Play ("30");
		Assert.Equal (stage, Scene);
		Assert.Contains (time, Screen);
	}
	
	[Fact]
	public void ArrowsSwitchSetsOnceUnlockedAndXGoesBack ()
	{
		Load ("StageA");
		// Without ura1deru saved, the right arrow leaves the normal set in place.
		Play ("right");
		Play ("30");
		Assert.Equal ("StageA", Scene);
		PlayerPrefs.SetInt ("ura1deru", 1);
		Load ("StageA");
		Assert.True (Shown ("<") && Shown (">"));
		Play ("right");
		Play ("30");
		Assert.Equal ("StageAura", Scene);
		Assert.Contains ("裏１-１", Screen);
		Play ("left");
		Play ("30");
		Assert.Equal ("StageA", Scene);
		Press ("x");
		Play ("10");
		Assert.Equal ("taitoru", Scene);
	}
}
