/*
 * Checks the title and settings menus through the start's commands: the cursor, what confirm
 * opens, the Quit item by platform, the key layout switch, the lasting music and the link a click
 * opens.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests : Game
{
	[Fact]
	public void CursorMovesOverThreeItemsAndWraps ()
	{
		Load ("taitoru");
		Press ("down");
		Assert.True (Shown ("> Settings"));
		Press ("s");
		Assert.True (Shown ("> Quit"));
		Press ("down");
		// From Quit, down wraps back to Start.
		Assert.True (Shown ("> Start") && !Shown ("> Quit"));
		Press ("w");
		Assert.True (Shown ("> Quit"));
	}
	
	[Theory]
	[InlineData ("", "StageA")]
	[InlineData ("down", "settei")]
	[InlineData ("up", "taitoru")]
	public void ConfirmOpensTheItemOrQuits (string move, string scene)
	{
		Load ("taitoru");
		Press (move, "z");
		Play ("30");
		Assert.Equal (scene, Scene);
		// Up from Start wraps to Quit, which sets Application.quitting and leaves the scene as it
		// is.
		Assert.Equal (scene == "taitoru", Application.quitting);
	}
	
	[Fact]
	public void BrowserEditionHasNoQuitItem ()
	{
		Application.platform = RuntimePlatform.WebGLPlayer;
		Load ("taitoru");
		// On WebGL there are two items, so up from Start wraps to Settings.
		Press ("", "up");
		Assert.True (Shown ("> Settings"));
	}
	
	[Fact]
	public void SettingsSwapTheKeyLayoutAndGoBack ()
	{
		Load ("settei");
		Assert.True (Shown ("Jump:z,space") && Shown ("Dash:x,shift"));
		Press ("z");
		Assert.Equal (1, PlayerPrefs.GetInt ("kiisuta"));
		Assert.True (Shown ("Jump:x,shift") && Shown ("Dash:z,space") && !Shown ("Jump:z,space"));
		Press ("return");
		Assert.Equal (0, PlayerPrefs.GetInt ("kiisuta"));
		Press ("escape");
		Play ("10");
		Assert.Equal ("taitoru", Scene);
	}
	
	[Fact]
	public void MusicIsMadeOnceAndStaysAcrossScenes ()
	{
		Load ("taitoru");
		Play ("");
		GameObject music = GameObject.Find ("target");
		Assert.True (music.GetComponent<AudioSource> ().isPlaying);
		Press ("z");
		Play ("20");
		Press ("x");
		Play ("10");
		Assert.Equal ("taitoru", Scene);
		// Back on the title, the music made first is still the only BGM object.
		Assert.Same (music, Engine.objects.Single (o => o.GetComponent<BGM> () != null));
	}
	
	[Fact]
	public void TweetButtonOpensTheIntentWithItsTextEscaped ()
	{
		Load ("taitoru");
		string printed = Play ("click OnStartButtonClicked");
		// The link text reaches OpenURL percent-encoded, with spaces as plus signs.
		Assert.StartsWith ("OpenURL http://twitter.com/intent/tweet?text=%E3%83%97%E3%83%AC%E3%82%A4", printed);
		Assert.Contains ("+http%3A%2F%2Fgame-host.example%2FHaneruYatu.html+%23%E3%83%A6", printed);
	}
}
