using System.IO;
using System.Linq;
using Xunit;

public class GameTests {
	[Fact]
	public void StartLoadsTheTitleWithFirstRunDefaults() {
		var s = new Session();
		Assert.Equal(new[] { "tutorial 1", "gameScore 0", "firstGame 2", "ratedGame 1", "ratedGameTime 0", "gameEx_05 1" }, File.ReadAllLines(s.prefs));
		Assert.Contains("LIFE", s.log);
		Assert.Equal("music: musicNature", s.log.Last(l => l.StartsWith("music")));
		Assert.True(s.Shows("gameName") && s.Shows("play_bt") && s.Shows("records_bt"));
	}
}
