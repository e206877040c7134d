/*
 * Tests play on the level scene (scene 2): player setup from saved prefs, movement, the waypoint
 * arrow, health, shooting, bombs, ammo, losing, finishing, the level record and pausing. Each test
 * builds a Play, sometimes setting statics in the laidOut callback before the level runs, then
 * sends touches, clicks, pad input and frame steps through Play.Do. Results are read from object
 * activity, UI text, Animator flags, PlayerPrefs and the count of log lines such as sound and ads
 * events. Shared statics like GunSeleclt.bombaNumarasi, ScoreManager.score and EnemyScript.girdi
 * are set directly to reach the state under test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    const string adUnit = "ca-app-pub-0000000000000000/0000000000";

    /// <summary>
    /// Compares each axis separately to two decimal places, so small frame drift does not fail a
    /// position check.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 2);
        Assert.Equal(expected.y, actual.y, 2);
        Assert.Equal(expected.z, actual.z, 2);
    }

    static Shooter Shooter => Engine.Named("Player").GetComponent<Shooter>();
    static PlayerMovement Player => Engine.Named("Player").GetComponent<PlayerMovement>();

    [Fact]
    public void SetupPlacesThePlayerHidesPanelsSetsUpAdsAndEquipsTheSavedGun()
    {
        // Set to another unit first, so the check on the unit id below shows that level setup
        // replaced it.
        SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID("other");
        // Each saved count shows up in the HUD: 2 lives, 1 ammo pack, gun 3 equipped and 4 bombs
        // of the first kind.
        Play play = new Play(2, saved: new object[] { "CanSayisi", 2, "MermiSayisi", 1, "GunSelect", 3, "Bomba1", 4 });

        Assert.True(play.Active("Level1") && !play.Active("Level2") && !play.Active("Level3"));
        Near(new Vector3(2, 0, 0), play["Player"].transform.position);
        Near(new Vector3(2, 3.66f, -7.23f), play["Main Camera"].transform.position);
        Assert.False(play.Active("GameOver") || play.Active("PausePanel") || play.Active("FinishPanel"));
        Assert.True(play.Active("HealthButton"));
        Assert.Equal("2", play.Text("LivesLeft"));
        Assert.True(SA_Singleton<AndroidAdMobController>.instance.IsInited);
        Assert.Equal(adUnit, SA_Singleton<AndroidAdMobController>.instance.InterstisialUnitId);
        Assert.True(play.Active("Gun3") && !play.Active("Gun0") && !play.Active("Gun0Active"));
        Assert.Equal(new[] { "50", "4", "1" }, new[] { play.Text("Bullets"), play.Text("Bombs"), play.Text("AmmoPacksLeft") });

        // With nothing saved the health and ammo buttons stay hidden and the default gun 0 is
        // shown.
        play = new Play(2);
        Assert.False(play.Active("HealthButton") || play.Active("AmmoButton"));
        Assert.True(play.Active("Gun0") && play.Active("Gun0Active"));
    }

    [Fact]
    public void PadMovesAtNormalisedSpeedFacingTheWayWithTheRunAnimation()
    {
        Play play = new Play(2).Do("pad 1 1", "frames 9");

        // The diagonal input is normalised, so both axes move 1.4849, which is about 2.1 divided
        // by the square root of 2.
        Near(new Vector3(2 + 1.4849f, 0, 1.4849f), play["Player"].transform.position);
        Near(new Vector3(0.7071f, 0, 0.7071f), play["Player"].transform.forward);
        Assert.True(play.Get<Animator>("Player").GetBool("Run"));

        play.Do("pad 0 0");
        Assert.False(play.Get<Animator>("Player").GetBool("Run"));
        // With no bullets left, moving plays AtessizRun instead of Run.
        Shooter.bulletSayi = 0;
        play.Do("pad -1 0");
        Assert.True(play.Get<Animator>("Player").GetBool("AtessizRun"));
        Assert.False(play.Get<Animator>("Player").GetBool("Run"));
    }

    [Fact]
    public void ArrowPointsAtTheNextWaypointUpToTheLast()
    {
        Play play = new Play(2);
        Transform arrow = play["Arrow"].transform;
        Near((new Vector3(2, 0, 8) - arrow.position).normalized, arrow.forward);

        // Moving forward for 20 frames passes the first waypoint, so the arrow turns to the next
        // one.
        play.Do("pad 0 1", "frames 20");
        Near((new Vector3(10, 0, 8) - arrow.position).normalized, arrow.forward);

        play.Do("pad 1 0", "frames 40");
        // After the last waypoint it keeps pointing there, and no error is logged from stepping
        // past the end.
        Near((new Vector3(10, 0, 8) - arrow.position).normalized, arrow.forward);
        Assert.DoesNotContain("error", play.printed.ToString());
    }

    [Fact]
    public void HandsHurtPickupsAndLivesHealAndTheBarFollowsUpToOneHundred()
    {
        Play play = new Play(2, saved: new object[] { "CanSayisi", 1 });
        Image bar = play.Get<Image>("HealthBar");
        // Full health at the start gives this colour.
        Assert.Equal(new Color(0, 255, 0, 255), bar.color);

        play.Do("touch Player Hand");
        // One hand hit removes 25 of 100 health and flashes the blood overlay at alpha 0.1, which
        // fades within 20 frames.
        Assert.Equal(0.75f, bar.fillAmount);
        Assert.Equal(new Color(1f, 0f, 0f, 0.1f), play.Get<Image>("Blood").color);
        play.Do("frames 20");
        Assert.True(play.Get<Image>("Blood").color.a < 0.01f);
        // The red channel rises as health falls: 75 health gives 223/255 red.
        Assert.Equal(223f / 255f, bar.color.r, 2);

        play.Do("touch Player Can");
        // A health pickup adds 20, from 75 to 95, removes the pickup object and spawns its effect.
        Assert.Equal(0.95f, bar.fillAmount, 3);
        Assert.Null(play["Can1"]);
        Assert.NotNull(play["HealthFx(Clone)"]);

        play.Do("click Player CanEkle", "frames 1");
        // A stored life raises health to 100 at most, uses up the last saved life and hides the
        // button once none are left.
        Assert.Equal(1f, bar.fillAmount);
        Assert.Equal(0, PlayerPrefs.GetInt("CanSayisi"));
        Assert.Equal("0", play.Text("LivesLeft"));
        Assert.False(play.Active("HealthButton"));

        play.Do("touch Player Hand", "touch Player Hand", "touch Player Hand", "frames 20");
        // Three more hits take 100 down to 25, which shows as pure red.
        Assert.Equal(0.25f, bar.fillAmount);
        Assert.Equal(1f, bar.color.r, 2);
        Assert.Equal(0f, bar.color.g, 2);
    }

    /// <summary>
    /// Over 9 frames gun 0 fires 4 times and gun 2 fires 3 times, each using its own sound and
    /// muzzle effect.
    /// </summary>
    [Theory]
    [InlineData(0, "shot", 4, "Muzzle6")]
    [InlineData(2, "shotgun", 3, "Muzzle2")]
    public void HeldFireButtonShootsAtTheGunsRate(int gun, string sound, int shots, string muzzle)
    {
        Play play = new Play(2, saved: new object[] { "GunSelect", gun }).Do("press FireButton", "frames 9");

        Assert.Equal(shots, play.Count("sound: " + sound));
        Assert.Equal("" + (50 - shots), play.Text("Bullets"));
        Assert.True(play.Get<ParticleSystem>(muzzle).isPlaying);
        Assert.Equal(10f, play.Get<Rigidbody>("Bullet(Clone)").velocity.magnitude, 3);

        play.Do("release FireButton", "frames 10");
        // After release no further shots are fired.
        Assert.Equal(shots, play.Count("sound: " + sound));
    }

    [Fact]
    public void EmptyGunClicksInsteadOfFiring()
    {
        // 155 held frames use all 50 bullets, then the gun plays the empty sound twice and the
        // shooting animation flag is cleared.
        Play play = new Play(2).Do("press FireButton", "frames 155");

        Assert.Equal(50, play.Count("sound: shot"));
        Assert.Equal("0", play.Text("Bullets"));
        Assert.Equal(2, play.Count("sound: empty"));
        Assert.False(play.Get<Animator>("Player").GetBool("Shooter"));
    }

    [Fact]
    public void HeldBombButtonThrowsTheChosenBombEachOnePointSixSecondsWhileAnyAreLeft()
    {
        // bombaNumarasi 1 selects the Bomba2 stock, so the Bomba3 stock of 5 is left alone.
        Play play = new Play(2, saved: new object[] { "Bomba2", 2, "Bomba3", 5 }, laidOut: () => GunSeleclt.bombaNumarasi = 1);

        // The throw happens on press: one bomb is used from the stock of 2, and it leaves at the
        // player's forward direction with speed 1.
        play.Do("press BombButton");
        Assert.Equal("1", play.Text("Bombs"));
        Assert.Equal(1, PlayerPrefs.GetInt("Bomba2"));
        Near(play["Player"].transform.forward, play.Get<Rigidbody>("Bomb1(Clone)").velocity);
        play.Do("frames 14");
        Assert.Equal("1", play.Text("Bombs"));
        // The second throw comes between 14 and 17 frames after the first, and with the stock at 0
        // no more are thrown while the button is held.
        play.Do("frames 3");
        Assert.Equal("0", play.Text("Bombs"));
        play.Do("frames 40");
        Assert.Equal("0", play.Text("Bombs"));
        Assert.Equal(new[] { 0, 0, 5, 0 }, new[] { PlayerPrefs.GetInt("Bomba1"), PlayerPrefs.GetInt("Bomba2"), PlayerPrefs.GetInt("Bomba3"), PlayerPrefs.GetInt("Bomba4") });
    }

    [Fact]
    public void AmmoCrateAndAmmoPackAddBullets()
    {
        // An ammo crate adds 25 bullets to the default 50 and removes the crate; an ammo pack then
        // adds 50 more and uses up the only saved pack.
        Play play = new Play(2, saved: new object[] { "MermiSayisi", 1 }).Do("touch Player Mermi");

        Assert.Equal("75", play.Text("Bullets"));
        Assert.Null(play["Mermi1"]);
        Assert.NotNull(play["BulletFx(Clone)"]);

        play.Do("click Player MermiEkle");
        Assert.Equal("125", play.Text("Bullets"));
        Assert.Equal("0", play.Text("AmmoPacksLeft"));
        Assert.Equal(0, PlayerPrefs.GetInt("MermiSayisi"));
        Assert.False(play.Active("AmmoButton"));
    }

    [Fact]
    public void HudShowsTheChosenBombsIcon()
    {
        Play play = new Play(2);
        Assert.Equal(new[] { true, false, false, false }, new[] { play.Active("BombIcon0"), play.Active("BombIcon1"), play.Active("BombIcon2"), play.Active("BombIcon3") });

        // The icon follows the static selection after the next frame, with no button press.
        GunSeleclt.bombaNumarasi = 3;
        play.Do("frames 1");
        Assert.Equal(new[] { false, false, false, true }, new[] { play.Active("BombIcon0"), play.Active("BombIcon1"), play.Active("BombIcon2"), play.Active("BombIcon3") });
    }

    /// <summary>
    /// Shared loss check: the death sound plays once, the Death animation runs and the game over
    /// panel appears between 10 and 16 frames later with time stopped.
    /// </summary>
    static void AssertLost(Play play)
    {
        Assert.Equal(1, play.Count("sound: death"));
        Assert.Equal("Death", play.Get<Animator>("Player").state);
        play.Do("frames 10");
        Assert.False(play.Active("GameOver"));
        play.Do("frames 6");
        Assert.True(play.Active("GameOver"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, play.Count("sound: death"));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(3)]
    public void ExitAndKillLevelsAreLostAtZeroHealth(int kind)
    {
        // Four hand hits take 100 health to 0; three are not enough to lose.
        Play play = new Play(2, kind, laidOut: () => Player.verilenOldurme = 2);

        play.Do("touch Player Hand", "touch Player Hand", "touch Player Hand");
        Assert.Equal(0, play.Count("sound: death"));
        play.Do("touch Player Hand");
        AssertLost(play);
    }

    [Fact]
    public void SurviveLevelIsLostWhenFiveZombiesGetThrough()
    {
        // On the survive level four hits don't end it; losing comes from EnemyScript.girdi
        // reaching 5, while 4 still lets play go on.
        Play play = new Play(2, 2).Do("touch Player Hand", "touch Player Hand", "touch Player Hand", "touch Player Hand");
        EnemyScript.girdi = 4;
        play.Do("frames 1");
        Assert.Equal(0, play.Count("sound: death"));

        EnemyScript.girdi = 5;
        play.Do("frames 1");
        AssertLost(play);
    }

    [Theory]
    [InlineData(1, "touch Player FinishMenu")]
    [InlineData(2, "frames 5")]
    [InlineData(3, "frames 1")]
    public void ReachingTheGoalOpensTheFinishPanelAndSavesTheRecord(int kind, string goal)
    {
        // One hit and 44 frames leave health at 75 and more than 4.5 seconds on the timer; a score
        // of 5 does not finish any kind, while 10 does once the goal action runs.
        Play play = new Play(2, kind, laidOut: () => Player.verilenOldurme = 2).Do("touch Player Hand", "frames 44");
        ScoreManager.score = 5;
        play.Do("frames 1");
        Assert.False(play.Active("FinishPanel"));

        ScoreManager.score = 10;
        play.Do(goal);
        Assert.True(play.Active("FinishPanel"));
        Assert.Equal(75f, PlayerMovement.finishHealt);
        Assert.True(PlayerMovement.timerFinish >= 4.5f);
        // The first finished level is saved as the record.
        Assert.Equal(1, PlayerPrefs.GetInt("LevelKayit"));
    }

    [Fact]
    public void ChosenLevelShowsAndItsRecordIsNeverLowered()
    {
        Play play = new Play(1, saved: new object[] { "LevelKayit", 5 });
        // The level picked in the menu is shown in place of Level1; finishing it keeps the higher
        // saved record of 5.
        MenuSelection.gidecegilevel = 2;
        play.Do("click GunSeleclt LevelPlay", "frames 2");
        Assert.True(play.Active("Level2") && !play.Active("Level1"));

        play.Do("touch Player FinishMenu");
        Assert.True(play.Active("FinishPanel"));
        Assert.Equal(5, PlayerPrefs.GetInt("LevelKayit"));
    }

    [Fact]
    public void PauseStopsTimeUntilResumedAndTheLevelCanBeLeftOrRestarted()
    {
        // While paused, pad input does not move the player.
        Play play = new Play(2).Do("key Escape", "pad 0 1", "frames 5");
        Assert.True(play.Active("PausePanel"));
        Assert.Equal(0f, Time.timeScale);
        Near(new Vector3(2, 0, 0), play["Player"].transform.position);

        play.Do("click Player ResumeGame");
        Assert.False(play.Active("PausePanel"));
        Assert.Equal(1f, Time.timeScale);
        // Two interstitial requests are logged by the time the game resumes.
        Assert.Equal(2, play.Count("ads: interstitial asked for, unit " + adUnit));

        play.Do("click Player PauseMenu", "click Player Restart");
        // Restart reloads the level scene, giving two loads, and leaves time running with the
        // pause panel closed.
        Assert.Equal(2, play.Count("scene 2 Level loaded"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(play.Active("PausePanel"));
        Near(new Vector3(2, 0, 0), play["Player"].transform.position);

        play.Do("click Player MainMenu");
        Assert.Equal(1, Application.loadedLevel);
    }
}
