/*
 * Checks the pages reached from the menu: the language choice and its survival across a restart,
 * the More Games list, the statistics page and the rating request. Each test drives the player
 * with Do and reads shown texts, found objects and printed lines such as opened links.
 */
using System;
using System.IO;
using Xunit;

public class PagesTests : PlayerTest
{
    [Fact]
    public void ChangingTheLanguageChangesTheTextsAndSurvivesARestart()
    {
        Do("tap LanguagePage", "wait 1");
        Assert.Contains("analytics Swiperoo - Language", printed);
        Assert.Equal("LANGUAGE", TextOf("language"));

        Do("tap Spanish", "wait 1");
        Assert.Equal("IDIOMA", TextOf("language"));
        Do("tap Home", "wait 1");
        Assert.Equal("JUGAR", TextOf("play"));

        // Restart reuses the data folder, so the chosen language loads again.
        Restart();
        Assert.Equal("JUGAR", TextOf("play"));
    }

    [Fact]
    public void MoreGamesShowsTheBundledListFirstThenTheServersAndKeepsItOffline()
    {
        Do("tap More", "wait 1");
        Assert.NotNull(Find("Lantern Maze"));
        Assert.NotNull(Find("Block Drop"));
        Assert.Equal("Lantern Maze", Find("Lantern Maze").transform.Find("Name").GetComponent<UnityEngine.UI.Text>().text);
        Do("tap Lantern Maze");
        Assert.Contains("open url https://store.example/apps/lanternmaze", printed);

        // With the web folder pointing nowhere, the bundled list still shows after a restart; the
        // variable is cleared in finally so the later restart in this test reads the servers'
        // list.
        Environment.SetEnvironmentVariable("WEB_FOLDER", Path.Combine(AppContext.BaseDirectory, "no-such-folder"));
        try
        {
            Restart();
            Do("tap More", "wait 1");
            Assert.NotNull(Find("Lantern Maze"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("WEB_FOLDER", null);
        }

        Restart();
        Do("tap More", "wait 1");
        // With the web folder back, the list read from it replaces the bundled one.
        Assert.Null(Find("Lantern Maze"));
        Assert.NotNull(Find("Paper Glide"));
        Do("tap Paper Glide");
        Assert.Contains("open url https://store.example/apps/paperglide", printed);
    }

    [Fact]
    public void StatsShowTheGamesPlayed()
    {
        PlayGame(2);
        PlayGame(1);
        Do("tap Home", "wait 1", "tap Stat", "wait 1");

        // Games scored 2 and 1 give 2 played, a total of 3, an average of 3 / 2 shown as 1 and a
        // best of 2.
        Assert.Equal("2", TextOf("GamePlayed"));
        Assert.Equal("3", TextOf("TotalScore"));
        Assert.Equal("1", TextOf("Average"));
        Assert.Equal("2", TextOf("Best"));
        Assert.Equal("GAME PLAYED", TextOf("game_played"));
    }

    [Fact]
    public void TheTwentiethGameAsksForARatingOnceAndYesOpensTheStorePage()
    {
        // Nineteen games pass without a rating request; the twentieth asks, and after Submit the
        // next game over does not ask again.
        for (int game = 1; game < 20; game++) PlayGame(0);
        Assert.NotEqual("RATE", TextOf("Title"));

        PlayGame(0);
        Assert.Equal("RATE", TextOf("Title"));
        Do("tap Submit");
        Assert.Contains("open url https://play.google.com/store/apps/details?id=com.ralvetro.swiperoo", printed);

        Do("wait 1");
        PlayGame(0);
        Assert.NotEqual("RATE", TextOf("Title"));
    }
}
