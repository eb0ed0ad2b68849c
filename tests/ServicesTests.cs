/*
 * Checks the purchase, ad, revive, cloud-service, Facebook and share-sheet paths by reading the
 * lines those services print and the texts the game shows. Switches such as Market.answersPaid and
 * RewardBasedVideoAd.closesEarly pick the answer the store or ad service gives within a test.
 * ThirdGameOver sets up the revive offer that three of the tests answer in different ways.
 */
using System.IO;
using GoogleMobileAds.Api;
using Soomla.Store;
using Xunit;

public class ServicesTests : PlayerTest
{
    [Fact]
    public void RemoveAdsUnpaidEndsInThePurchaseErrorAndTheButtonStays()
    {
        // With no switch set the store answers cancelled, so the error pop-up shows, the progress
        // bar is gone and the button stays.
        Do("tap RemoveAd", "wait 1");

        Assert.Contains("store purchase com.ralvetro.swiperoo.removead: cancelled", printed);
        Assert.Equal("OOPS!", TextOf("Title"));
        Assert.Equal("There was a problem during purchase! Please try again.", TextOf("Message"));
        Assert.Null(Find("ProgressBar"));
        Assert.NotNull(Find("RemoveAd"));
    }

    [Fact]
    public void RemoveAdsPaidStopsTheAdsAndTheButtonGoesAlsoAfterARestart()
    {
        // Makes the store answer the purchase as paid.
        Market.answersPaid = true;
        Do("tap RemoveAd", "wait 1");
        Assert.Equal("CONGRATULATION!", TextOf("Title"));
        Assert.Equal("Removed all ADS!!", TextOf("Message"));
        Assert.Contains("ad banner removed", printed);

        // After the purchase a game over shows no full-screen ad, and the button is gone from the
        // menu.
        PlayGame(0);
        Assert.DoesNotContain("ad full-screen shown", printed);
        Do("tap Home", "wait 1");
        Assert.Null(Find("RemoveAd"));

        printed.Clear();
        // Restart keeps the data folder, so the purchase is remembered: no button and no banner at
        // launch.
        Restart();
        Assert.Null(Find("RemoveAd"));
        Assert.DoesNotContain("ad banner shown at Bottom", printed);
    }

    [Fact]
    public void RestoreShowsTheStoresAnswer()
    {
        Do("tap Settings", "wait 1", "tap Restore", "wait 1");

        // The store's nothing-to-restore answer still shows the restored message.
        Assert.Contains("store restore: nothing to restore", printed);
        Assert.Equal("Restored all items!", TextOf("Message"));
    }

    [Fact]
    public void GameOverShowsAFullScreenAd()
    {
        PlayGame(0);
        Assert.Contains("ad full-screen shown", printed);
    }

    /// <summary>Plays three games, the last scoring 1: the revive offer comes on that third game over.</summary>
    void ThirdGameOver()
    {
        PlayGame(0);
        PlayGame(0);
        // Neither of the first two game overs brings a pop-up.
        Assert.Null(Find("PopUp"));
        PlayGame(1);
        Assert.Equal("RESUME GAME?", TextOf("Title"));
    }

    [Fact]
    public void AWatchedVideoRevivesTheRunWithItsScore()
    {
        ThirdGameOver();
        // Accepting plays the video to the end, which revives the run with its score of 1; a
        // further free swipe makes it 2.
        Do("tap Submit", "wait 1");

        Assert.Contains("ad rewarded video shown, watched", printed);
        Assert.Null(Find("GameOverPanel"));
        Assert.NotNull(Find("GamePlayBar"));
        Assert.Equal("1", TextOf("Score"));
        Do("swipe " + Free());
        Assert.Equal(2, GlobalData.score);
    }

    [Fact]
    public void NoToTheReviveOfferLeavesNoVideoIconOnTheNextPopUp()
    {
        ThirdGameOver();
        Assert.NotNull(Find("VideoAdIcon"));
        // Cancel declines the offer; the back key then opens the exit pop-up, which must not keep
        // the video icon from the offer.
        Do("tap Cancel", "wait 1", "back");

        Assert.Equal("EXIT", TextOf("Title"));
        Assert.Null(Find("VideoAdIcon"));
    }

    [Fact]
    public void AVideoClosedEarlySaysSoAndTheGameOverScreenStays()
    {
        // The video closes before its end, so no bonus life is given.
        RewardBasedVideoAd.closesEarly = true;
        ThirdGameOver();
        Do("tap Submit", "wait 1");

        Assert.Equal("Video cancelled - No bonus life acquired", TextOf("Message"));
        Assert.NotNull(Find("GameOverPanel"));
    }

    [Fact]
    public void CloudServicesSignsInPostsTheBestScoreAndUnlocksTheMilestonesReached()
    {
        // A best score of 2 reaches the milestone for 2 but not the one for 5.
        PlayGame(2);
        Do("tap Home", "wait 1", "tap CloudServices", "wait 1");

        Assert.Contains("social signed in", printed);
        Assert.Contains("social score 2 to YOUR_LEADERBOARD_ID", printed);
        Assert.Contains("social achievement YOUR_ACHIEVEMENT_MILESTONE_2_ID 100%", printed);
        Assert.DoesNotContain(printed, line => line.Contains("MILESTONE_5"));
        Do("tap ShowLoeaderboard");
        Assert.Contains("social leaderboard shown", printed);
    }

    [Fact]
    public void LikeShareAndInviteHandOnToFacebook()
    {
        Do("tap FacebookOptions", "wait 1", "tap Like", "tap ShareOnFB", "tap Invite");

        Assert.Contains("open url https://www.facebook.com/examplegame/", printed);
        Assert.Contains("facebook share https://share.example/swipegame | Swiperoo is so much FUN!!! | Download this amazing game! https://goo.gl/0xFMT3 | https://images.example/swipegame/icon.png", printed);
        Assert.Contains("facebook invite #swiperoo | You must try this game today | https://share.example/swipegame", printed);
    }

    [Fact]
    public void SharingHandsTheTextsAndAnImageToTheShareSheet()
    {
        Do("tap ShareOnMenu");
        var sheet = printed.Find(line => line.StartsWith("share sheet Swiperoo is so much FUN!!! | Download this amazing game!"));
        // The image path is the text after the last "| " of the share line; the menu share writes
        // a 512-wide image.
        var file = sheet.Substring(sheet.LastIndexOf("| ") + 2);
        var image = new UnityEngine.Texture2D(1, 1);
        image.LoadImage(File.ReadAllBytes(file));
        Assert.Equal(512, image.width);

        PlayGame(0);
        printed.Clear();
        Do("tap ShareOnGameOver");
        // Exactly one share line is printed, and the game-over share writes an image as wide as
        // Screen.width, 1080 here.
        Assert.StartsWith("share sheet Swiperoo is so much FUN!!!", Assert.Single(printed, line => line.StartsWith("share sheet")));
        image.LoadImage(File.ReadAllBytes(file));
        Assert.Equal(UnityEngine.Screen.width, image.width);
    }
}
