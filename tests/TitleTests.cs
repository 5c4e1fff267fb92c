using Xunit;

public class TitleTests : Game
{
	[Fact]
	public void TweetButtonOpensTheIntentWithItsTextEscaped ()
	{
		Load ("taitoru");
		string printed = Play ("click OnStartButtonClicked");
		Assert.StartsWith ("OpenURL http://twitter.com/intent/tweet?text=%E3%83%97%E3%83%AC%E3%82%A4", printed);
		Assert.Contains ("+http%3A%2F%2Fgame-host.example%2FHaneruYatu.html+%23%E3%83%A6", printed);
	}
}
