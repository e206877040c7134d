/*
 * Tests the end-of-level finish panel for each of the three level kinds (1, 2 and 3 as the second
 * Play argument), checking stars, the doubling marks, the score texts, the gold saved to
 * PlayerPrefs and the translated labels. Each test builds a Play for scene 2, seeds saved prefs or
 * static fields, drives the level to its end and reads the panel back through Play.Active and
 * Play.Text. The expected gold is recomputed from PlayerMovement.timerFinish, which is read only
 * after the panel has opened.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FinishTests
{
    /// <summary>
    /// Looked up on each use, so it always reaches the FinishScore in the scene that is currently
    /// loaded.
    /// </summary>
    static FinishScore Finish => Engine.Named("FinishPanel").GetComponent<FinishScore>();

    /// <summary>
    /// Returns the active state of each named object in the order given, so arrays can be compared
    /// position by position.
    /// </summary>
    static bool[] Shown(Play play, params string[] names) => names.Select(play.Active).ToArray();

    /// <summary>
    /// Row one takes one hit, so health is 75 and both stars are earned; row two takes two hits, so
    /// health is 50 and score is 0, and neither star is earned.
    /// </summary>
    [Theory]
    [InlineData(1, 10, true, true)]
    [InlineData(2, 0, false, false)]
    public void ExitLevelScoresEachGoalAndSumsTheGold(int hands, int score, bool healthStar, bool killStar)
    {
        Play play = new Play(2, 1, new object[] { "DilKayit", "eng" });
        for (int i = 0; i < hands; i++)
            play.Do("touch Player Hand");
        // Set before the finish trigger, because the panel reads the kill score when it opens.
        ScoreManager.score = score;
        play.Do("touch Player FinishMenu");
        float time = PlayerMovement.timerFinish, health = 100 - 25 * hands;
        // Each earned star doubles its own term, so row one gives (150 - time) * 2 + 150 + 20.
        float gold = (150 - time) * 2 + health * (healthStar ? 2 : 1) + score * (killStar ? 2 : 1);

        // The first star and its doubling mark are expected in both rows, so reaching the exit
        // earns them.
        Assert.Equal(new[] { true, healthStar, killStar }, Shown(play, "Star1", "Star2", "Star3"));
        Assert.Equal(new[] { true, healthStar, killStar }, Shown(play, "X2_1", "X2_2", "X2_3"));
        Assert.Equal(new[] { "" + (int)Math.Round(150 - time), "" + health, "" + score },
            new[] { play.Text("TimeScore"), play.Text("HealthScore"), play.Text("KillScore") });
        Assert.Equal(gold, PlayerPrefs.GetFloat("Golds"), 3);
        Assert.Equal("" + Math.Round(gold), play.Text("GoldScore"));
        // In both rows the health and kill stars go together, so 3 and 1 are also the star counts
        // shown on the panel.
        Assert.Equal(healthStar ? 3 : 1, PlayerPrefs.GetInt("YildizSay2"));
        Assert.Equal(new[] { "Time Score ", "Health Score ", "kill Score " }, new[] { play.Text("TimeLabel"), play.Text("HealthLabel"), play.Text("KillLabel") });
        Assert.Equal(new[] { "Survive longer than 30 seconds", "FINISH WITH MORE THAN % 75 health", "KILL OVER 1 ZOMBOIS" },
            new[] { play.Text("Goal1"), play.Text("Goal2"), play.Text("Goal3") });
    }

    [Theory]
    [InlineData(5, 3)]
    [InlineData(15, 2)]
    [InlineData(25, 1)]
    [InlineData(35, 0)]
    public void SurviveLevelTimeBandsGiveStarsAndGold(float survive, int stars)
    {
        // Sets verilenSure before the level runs, and frames then advance until the survive timer
        // opens the panel.
        Play play = new Play(2, 2, new object[] { "DilKayit", "eng" }, () => Engine.Named("Player").GetComponent<PlayerMovement>().verilenSure = survive);
        while (!play.Active("FinishPanel"))
            play.Do("frames 1");
        float time = PlayerMovement.timerFinish;

        Assert.Equal(stars, Shown(play, "Star1", "Star2", "Star3").Count(s => s));
        Assert.Equal(stars == 3, play.Active("X2_2"));
        // Indexed by 3 - stars: three stars double the time term, two add 20, one adds 10 and none
        // add nothing.
        Assert.Equal(new[] { (150 - time) * 2, 150 - time + 20, 150 - time + 10, 150 - time }[3 - stars], PlayerPrefs.GetFloat("Golds"), 3);
        // This level kind reuses the health slot for the time score, and the other score and goal
        // texts are disabled.
        Assert.Equal("" + (int)Math.Round(150 - time), play.Text("HealthScore"));
        Assert.Equal("Time Score ", play.Text("HealthLabel"));
        Assert.Equal("Survive longer than 10 seconds", play.Text("Goal2"));
        Assert.False(play.Get<Text>("TimeScore").enabled || play.Get<Text>("KillScore").enabled || play.Get<Text>("Goal1").enabled || play.Get<Text>("Goal3").enabled);
    }

    [Theory]
    [InlineData(30, 3, 60)]
    [InlineData(15, 2, 35)]
    [InlineData(5, 1, 15)]
    [InlineData(0, 0, 0)]
    public void KillLevelKillBandsGiveStarsAndGold(int score, int stars, float gold)
    {
        // zombieGorev and the score are set before the level runs, so the panel is expected to be
        // open with no further input.
        Play play = new Play(2, 3, new object[] { "DilKayit", "eng" }, () => { Finish.zombieGorev = 6; ScoreManager.score = score; });

        Assert.True(play.Active("FinishPanel"));
        Assert.Equal(stars, Shown(play, "Star1", "Star2", "Star3").Count(s => s));
        Assert.Equal(stars == 3, play.Active("X2_2"));
        // Compared exactly: 30 kills give 60, 15 give 15 + 20, 5 give 5 + 10 and 0 give 0.
        Assert.Equal(gold, PlayerPrefs.GetFloat("Golds"));
        Assert.Equal("" + score, play.Text("HealthScore"));
        Assert.Equal(new[] { "kill Score ", "KILL OVER 6 ZOMBOIS" }, new[] { play.Text("HealthLabel"), play.Text("Goal2") });
    }

    [Fact]
    public void StarsAndGoldAreSavedButtonsLabelledAndNextOpensTheShop()
    {
        Play play = new Play(2, 1, new object[] { "DilKayit", "tr", "Golds", 1000f, "YildizSay2", 3 });
        play.Do("touch Player FinishMenu");

        Assert.Equal(3, PlayerPrefs.GetInt("YildizSay2"));
        // The 1000 already saved is kept and the new gold is added to it, with 200 as the doubled
        // full-health term.
        Assert.Equal(1000 + (150 - PlayerMovement.timerFinish) * 2 + 200, PlayerPrefs.GetFloat("Golds"), 3);
        Assert.Equal(new[] { "ileri", "Tekrarla", "Sure Puani ", "Hedef 1 zombi oldurme." },
            new[] { play.Text("NextLabel"), play.Text("RestartLabel"), play.Text("TimeLabel"), play.Text("Goal3") });

        play.Do("click FinishPanel NextLevel");
        // The Next button on the finish panel loads scene 1.
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void UnsavedLanguageKeepsTheScenesLabels()
    {
        // With no saved language, the labels keep the text the scene was built with.
        Play play = new Play(2, 1).Do("touch Player FinishMenu");

        Assert.True(play.Active("Star1"));
        Assert.Equal(new[] { "Next", "Restart", "Time Score", "" }, new[] { play.Text("NextLabel"), play.Text("RestartLabel"), play.Text("TimeLabel"), play.Text("Goal1") });
    }
}
