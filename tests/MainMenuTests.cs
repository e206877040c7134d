/*
 * Tests the main menu scene (scene 0): panel switching, the gold display, the language flags and
 * the store. Flags checks every language in Scenes.diller against its flag image, so each test
 * compares a full on/off array. The store tests drive purchases through the Billing object and
 * switch the purchase manager's takesPayment flag, resetting it in finally because that singleton
 * lasts across tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
    static bool[] Flags(Play play) => Scenes.diller.Select(d => play.Get<Image>("Flag_" + d).enabled).ToArray();

    [Fact]
    public void OpeningShowsMainPanelWholeGoldAndSavedFlag()
    {
        // Gold 1234.9 is shown cut down to 1234, and the saved language fr lights only the fourth
        // flag.
        Play play = new Play(0, saved: new object[] { "Golds", 1234.9f, "DilKayit", "fr" });

        Assert.True(play.Active("MainPanel"));
        Assert.False(play.Active("SettingsPanel") || play.Active("StorePanel") || play.Active("QuitPanel"));
        Assert.Equal("1234", play.Text("Gold"));
        Assert.Equal(new[] { false, false, false, true, false, false, false, false, false }, Flags(play));
    }

    [Fact]
    public void UnsavedLanguageKeepsTheScenesFlags()
    {
        Play play = new Play(0);

        // With nothing saved the first flag stays on and gold reads 0.
        Assert.Equal(new[] { true, false, false, false, false, false, false, false, false }, Flags(play));
        Assert.Equal(0f, PlayerPrefs.GetFloat("Golds"));
    }

    [Fact]
    public void PanelsOpenAndCloseByButtonsAndEscape()
    {
        Play play = new Play(0);

        play.Do("click CaractherDeg SettingMenuAktif");
        Assert.True(play.Active("SettingsPanel") && !play.Active("MainPanel"));
        // The two Escape presses close settings and leave only the main panel up; the later
        // Escape, sent after a frame, opens the quit panel over it.
        play.Do("key Escape", "key Escape");
        Assert.True(play.Active("MainPanel") && !play.Active("SettingsPanel") && !play.Active("QuitPanel"));
        play.Do("click CaractherDeg StoreMenuAktif");
        Assert.True(play.Active("StorePanel") && !play.Active("MainPanel"));
        play.Do("click CaractherDeg StoreMenuKapali");
        Assert.True(play.Active("MainPanel") && !play.Active("StorePanel"));
        play.Do("click CaractherDeg StoreMenuAktif", "key Escape");
        Assert.True(play.Active("MainPanel") && !play.Active("StorePanel"));
        play.Do("frames 1", "key Escape");
        Assert.True(play.Active("QuitPanel") && play.Active("MainPanel"));
        play.Do("click CaractherDeg Resume");
        Assert.False(play.Active("QuitPanel"));
        play.Do("click CaractherDeg SettingMenuAktif", "click CaractherDeg SettingMenuKapali");
        Assert.True(play.Active("MainPanel") && !play.Active("SettingsPanel"));
    }

    [Fact]
    public void EachLanguagePressShowsTheNextFlagAndSavesIt()
    {
        Play play = new Play(0, saved: new object[] { "DilKayit", "tr" });

        for (int press = 1; press <= 9; press++)
        {
            play.Do("click CaractherDeg DilDegis");
            // The saved tr is at index 6, and each press moves one place and wraps: press 3 gives
            // index 0, and press 9 returns to tr.
            string dil = Scenes.diller[(6 + press) % 9];
            Assert.Equal(dil, PlayerPrefs.GetString("DilKayit"));
            Assert.Equal(Scenes.diller.Select(d => d == dil).ToArray(), Flags(play));
        }
    }

    [Fact]
    public void PlayOpensTheShopAndQuitQuits()
    {
        // Play loads scene 1, where the GunSeleclt object lives.
        Play play = new Play(0).Do("click CaractherDeg InGameMenu");

        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(play["GunSeleclt"]);
        play = new Play(0).Do("click CaractherDeg QuitGame");
        Assert.True(Engine.quit);
        Assert.Equal(1, play.Count("quit"));
    }

    [Fact]
    public void StoreConnectsAtTheMainMenu()
    {
        new Play(0);

        Assert.True(GameBillingManagerExample.isInited);
        Assert.Equal(new[] { "gold1", "gold2", "gold3", "gold4", "removeads" },
            SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.products.Select(p => p.title));
    }

    [Fact]
    public void UnpaidPurchaseShowsItsMessageAndAddsNothing()
    {
        // Without payment the purchase fails with its message and gold stays at 100.
        Play play = new Play(0, saved: new object[] { "Golds", 100f }).Do("click Billing purchase gold4");

        Assert.Equal(1, play.Count("message: Product Purchase Failed: 3 Billing unavailable: no payment taken."));
        Assert.Equal(100f, PlayerPrefs.GetFloat("Golds"));
    }

    [Fact]
    public void PaidGoldPacksAddTheirGold()
    {
        Play play = new Play(0, saved: new object[] { "Golds", 100f });
        SA_Singleton<AndroidInAppPurchaseManager>.instance.takesPayment = true;
        try
        {
            float expected = 100;
            // Each pack adds its amount on top of the running total, which starts at the saved
            // 100.
            foreach ((string pack, float gold) in new[] { ("gold1", 2500f), ("gold2", 15000f), ("gold3", 40000f), ("gold4", 500000f) })
            {
                play.Do("click Billing purchase " + pack);
                Assert.Equal(expected += gold, PlayerPrefs.GetFloat("Golds"));
                // After the gold is added the pack is no longer recorded as purchased.
                Assert.False(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(pack));
            }
        }
        finally
        {
            SA_Singleton<AndroidInAppPurchaseManager>.instance.takesPayment = false;
        }
    }

    [Fact]
    public void PaidRemoveAdsKeepsTheLevelFromSettingUpAds()
    {
        Play play = new Play(0);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.takesPayment = true;
        try
        {
            play.Do("click Billing purchase removeads");
        }
        finally
        {
            SA_Singleton<AndroidInAppPurchaseManager>.instance.takesPayment = false;
        }
        // Set to another unit, so an unchanged id shows the level skipped its ad setup after
        // remove ads was bought.
        SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID("other");
        play.Do("click CaractherDeg InGameMenu", "click GunSeleclt LevelPlay", "frames 3");

        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("other", SA_Singleton<AndroidAdMobController>.instance.InterstisialUnitId);
        Assert.Equal(0, play.Count("ads: set up, interstitial unit ca-app-pub-0000000000000000/0000000000"));
    }
}
