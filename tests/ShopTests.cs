/*
 * Tests for the weapon and bomb shop scene, each starting a fresh Play on scene 1 from an empty
 * store plus the listed saved values. Tests drive the shop with click commands, then check
 * PlayerPrefs, the static fields of GunSeleclt and the shown texts, colours and panels. The weapon
 * tests rely on two clicks on a weapon: the first buys it and the second selects it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Tint expected on the chosen weapon or bomb image, while the others stay white.
    /// </summary>
    static readonly Color marked = new Color(1f, 0.8f, 0f, 1f);

    [Fact]
    public void OpeningShowsSavedBoostsAndOwnedWeapons()
    {
        // Ownership is saved as float keys G1 to G5 set to 1, so G2 and G5 hide BuyGun2 and
        // BuyGun5 and enable their buttons, while Gun1 stays disabled.
        Play play = new Play(1, saved: new object[] { "Bomba1", 1, "Bomba2", 2, "Bomba3", 3, "Bomba4", 4, "CanSayisi", 5, "MermiSayisi", 6, "G2", 1f, "G5", 1f });

        Assert.Equal(new[] { "1", "2", "3", "4" }, new[] { play.Text("Bomb1Count"), play.Text("Bomb2Count"), play.Text("Bomb3Count"), play.Text("Bomb4Count") });
        Assert.Equal("5", play.Text("Lives"));
        Assert.Equal("6", play.Text("AmmoPacks"));
        Assert.Equal(new[] { true, false, true, true, false }, new[] { play.Active("BuyGun1"), play.Active("BuyGun2"), play.Active("BuyGun3"), play.Active("BuyGun4"), play.Active("BuyGun5") });
        Assert.True(play.Get<Button>("Gun2").enabled && play.Get<Button>("Gun5").enabled);
        Assert.False(play.Get<Button>("Gun1").enabled);
        Assert.False(play.Active("LoadingPanel") || play.Active("SatinAlma"));
    }

    [Fact]
    public void BuyingAWeaponSpendsItsPriceAndAClickOnItSelectsIt()
    {
        // 30000 gold leaves 13000 after buying weapon 4, so the test expects it to cost 17000.
        Play play = new Play(1, saved: new object[] { "Golds", 30000f });

        play.Do("click GunSeleclt GunNumber 4");
        Assert.Equal(1f, PlayerPrefs.GetFloat("G4"));
        Assert.Equal(13000f, PlayerPrefs.GetFloat("Golds"));
        Assert.Equal(new[] { "13000", "13000", "13000", "13000" }, new[] { play.Text("Gold1"), play.Text("Gold2"), play.Text("Gold3"), play.Text("Gold4") });
        Assert.False(play.Active("BuyGun4"));
        Assert.True(play.Get<Button>("Gun4").enabled);
        // Buying does not select: GunSelect keeps its empty-store value 0 until the second click.
        Assert.Equal(0, PlayerPrefs.GetInt("GunSelect"));

        play.Do("click GunSeleclt GunNumber 4");
        Assert.Equal(4, PlayerPrefs.GetInt("GunSelect"));
        Assert.Equal(marked, play.Get<Image>("Gun4").color);
        Assert.Equal(Color.white, play.Get<Image>("Gun1").color);
        Assert.Equal(13000f, PlayerPrefs.GetFloat("Golds"));
    }

    [Theory]
    [InlineData(1, 5000)]
    [InlineData(2, 10000)]
    [InlineData(3, 15000)]
    [InlineData(5, 25000)]
    public void WeaponShortOfGoldOpensTheShortfallScreen(int gun, float price)
    {
        // fark holds price minus gold; for gun 1 that is 5000 - 3200 = 1800, and nothing is bought
        // or spent.
        Play play = new Play(1, saved: new object[] { "Golds", 3200f }).Do("click GunSeleclt GunNumber " + gun);

        Assert.Equal(price - 3200, GunSeleclt.fark);
        Assert.True(play.Active("SatinAlma"));
        Assert.True(play.Active("BuyGun" + gun));
        Assert.Equal(0f, PlayerPrefs.GetFloat("G" + gun));
        Assert.Equal(3200f, PlayerPrefs.GetFloat("Golds"));
    }

    [Fact]
    public void BombChoiceMarksOneOfFour()
    {
        // Choices are counted from zero, so BombNumber 2 marks the third image, Bomb3.
        Play play = new Play(1).Do("click GunSeleclt BombNumber 2");

        Assert.Equal(2, GunSeleclt.bombaNumarasi);
        Assert.Equal(marked, play.Get<Image>("Bomb3").color);
        Assert.Equal(Color.white, play.Get<Image>("Bomb1").color);

        // Only four choices (0 to 3) exist, so 4 is expected to change neither the choice nor the
        // tint.
        play.Do("click GunSeleclt BombNumber 4");
        Assert.Equal(2, GunSeleclt.bombaNumarasi);
        Assert.Equal(marked, play.Get<Image>("Bomb3").color);
    }

    [Fact]
    public void BombsLifeAndAmmoAreBoughtSavedAndShownUntilGoldIsShort()
    {
        // Each bomb purchase adds 3 (Bomba3 goes from 1 to 4), and life and ammo add 1 each; the
        // six buys spend 5250 of 5500.
        Play play = new Play(1, saved: new object[] { "Golds", 5500f, "Bomba3", 1 });

        play.Do("click GunSeleclt Bumb1", "click GunSeleclt Bumb2", "click GunSeleclt Bumb3", "click GunSeleclt Bumb4",
            "click GunSeleclt CanAlma", "click GunSeleclt MermiAlma");
        Assert.Equal(new[] { 3, 3, 4, 3, 1, 1 }, new[] { PlayerPrefs.GetInt("Bomba1"), PlayerPrefs.GetInt("Bomba2"), PlayerPrefs.GetInt("Bomba3"),
            PlayerPrefs.GetInt("Bomba4"), PlayerPrefs.GetInt("CanSayisi"), PlayerPrefs.GetInt("MermiSayisi") });
        Assert.Equal(new[] { "3", "3", "4", "3", "1", "1" }, new[] { play.Text("Bomb1Count"), play.Text("Bomb2Count"), play.Text("Bomb3Count"),
            play.Text("Bomb4Count"), play.Text("Lives"), play.Text("AmmoPacks") });
        Assert.Equal(250f, PlayerPrefs.GetFloat("Golds"));
        Assert.False(play.Active("SatinAlma"));

        play.Do("click GunSeleclt CanAlma");
        // With 250 gold left, a fark of 250 traces to a life price of 500 under the
        // price-minus-gold rule.
        Assert.Equal(250f, GunSeleclt.fark);
        Assert.True(play.Active("SatinAlma"));
        Assert.Equal(1, PlayerPrefs.GetInt("CanSayisi"));
    }

    [Fact]
    public void ShortfallScreenClosesOrOpensTheStoreOfTheOpenTab()
    {
        // An empty store has no gold, so Bumb1 opens the shortfall screen and SatinAlmaNo closes
        // it without opening either store.
        Play play = new Play(1).Do("click GunSeleclt Bumb1", "click GunSeleclt SatinAlmaNo");
        Assert.False(play.Active("SatinAlma") || play.Active("Store1") || play.Active("Store2"));

        play.Do("click GunSeleclt GunNumber 1", "click GunSeleclt SatinAlma");
        Assert.True(play.Active("Store1") && !play.Active("Store2") && !play.Active("SatinAlma"));

        // Swapping the tabs by SetActive makes the shortfall screen open Store2 instead of Store1.
        play = new Play(1).Do("click GunsTab SetActive false", "click BombTab SetActive true", "click GunSeleclt Bumb1", "click GunSeleclt SatinAlma");
        Assert.True(play.Active("Store2") && !play.Active("Store1") && !play.Active("SatinAlma"));
    }

    [Fact]
    public void PlayLoadsTheLevelBehindTheLoadingPanel()
    {
        // The saved language "de" sets the loading text to "Laden".
        Play play = new Play(1, saved: new object[] { "DilKayit", "de" }).Do("click GunSeleclt LevelPlay");

        Assert.True(play.Active("LoadingPanel"));
        Assert.Equal("Laden", play.Text("LoadingText"));
        Assert.Equal(0.45f, play.Get<Image>("LoadingBar").fillAmount);
        // The bar grows by 0.45 per frame and the level loads on the frame after it reaches 0.9.
        play.Do("frames 1");
        Assert.Equal(0.9f, play.Get<Image>("LoadingBar").fillAmount);
        play.Do("frames 1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotNull(play["Player"]);
    }
}
