/*
 * Checks the start screen: menu and logo present, no game-over panel, English labels with the
 * remove-ads button, and the expected analytics and banner output.
 */
using Xunit;

public class StartTests : PlayerTest
{
    [Fact]
    public void StartShowsTheMenuInEnglishWithTheRemoveAdsButton()
    {
        Assert.NotNull(Find("MenuPanel"));
        Assert.NotNull(Find("Logo"));
        Assert.Null(Find("GameOverPanel"));
        Assert.Equal("PLAY", TextOf("play"));
        Assert.Equal("REMOVE ADS", TextOf("remove_ads"));
        Assert.NotNull(Find("RemoveAd"));
        // Other output may appear alongside these entries without failing the test.
        Assert.Contains("analytics Swiperoo - Menu", printed);
        Assert.Contains("ad banner shown at Bottom", printed);
    }
}
