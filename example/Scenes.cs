// The scenes in build order, laid out in code as the editor would have: 0 the main menu, 1 the shop
// "GameInMenu", 2 the level, in the kind that the example's argument picks. A picture or sound that
// a scene lacks is a blank placeholder.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Order fixes each entry's index: Flag_eng becomes dilResmi[0] and is the only flag laid out
    /// enabled, and Flag_arg becomes dilResmi[8]. The array's length of nine also sizes dilResmi.
    /// </summary>
    public static readonly string[] diller = { "eng", "sp", "de", "fr", "it", "pr", "tr", "mx", "arg" };

    // kind: 1 reach the exit, 2 survive, 3 kill goal.
    public static void Add(int kind)
    {
        // Build order is call order, so MainMenu is index 0, GameInMenu is 1 and Level is 2, the
        // numbers and names that Application.LoadLevel resolves. Each load runs the layout afresh,
        // and the Level lambda keeps kind, so reloading scene 2 rebuilds the same kind.
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("GameInMenu", Shop);
        Engine.AddScene("Level", () => Level(kind));
    }

    static void MainMenu()
    {
        // Setting fields after AddComponent is in time. While a scene is laid out the engine's
        // Wake returns at once, so each component's Awake runs only after the whole layout, with
        // every field below already set.
        CaractherDeg menu = Obj("CaractherDeg").AddComponent<CaractherDeg>();
        menu.mainMenu = Obj("MainPanel");
        menu.settingMenu = Obj("SettingsPanel");
        menu.storeMenu = Obj("StorePanel");
        menu.quitGame = Obj("QuitPanel");
        menu.kayitAltinText = Label("Gold", menu.mainMenu);
        menu.dilResmi = new Image[diller.Length];
        for (int i = 0; i < diller.Length; i++)
            menu.dilResmi[i] = Picture("Flag_" + diller[i], menu.mainMenu, i == 0);
        Obj("Billing").AddComponent<GameBillingManagerExample>();
    }

    static void Shop()
    {
        GunSeleclt shop = Obj("GunSeleclt").AddComponent<GunSeleclt>();
        shop.guns = Obj("GunsTab");
        // Tabs laid out inactive hide their children from the screen printout. They also keep any
        // behaviour on or under them asleep until SetActive(true) wakes it.
        shop.bomb = Obj("BombTab", null, false);
        shop.boosts = Obj("BoostsTab", null, false);
        shop.store1 = Obj("Store1", null, false);
        shop.store2 = Obj("Store2", null, false);
        shop.satinAlma = Obj("SatinAlma", null, false);
        shop.bombaSecmeColor = new Color(1f, 0.8f, 0f, 1f);
        shop.bosColor = Color.white;

        GameObject[] buy = new GameObject[5];
        Image[] images = new Image[5];
        Button[] select = new Button[5];
        // Names count from 1: i = 0 gives BuyGun1 and Gun1, and i = 4 gives BuyGun5 and Gun5. Each
        // picture carries a Button laid out disabled, which the printout shows as button off.
        for (int i = 0; i < 5; i++)
        {
            buy[i] = Obj("BuyGun" + (i + 1), shop.guns);
            images[i] = Picture("Gun" + (i + 1), shop.guns);
            select[i] = images[i].gameObject.AddComponent<Button>();
            select[i].enabled = false;
        }
        shop.g1Button = buy[0]; shop.g2Button = buy[1]; shop.g3Button = buy[2]; shop.g4Button = buy[3]; shop.g5Button = buy[4];
        shop.g1Image = images[0]; shop.g2Image = images[1]; shop.g3Image = images[2]; shop.g4Image = images[3]; shop.g5Image = images[4];
        shop.g1Ac = select[0]; shop.g2Ac = select[1]; shop.g3Ac = select[2]; shop.g4Ac = select[3]; shop.g5Ac = select[4];

        shop.bomba1Image = Picture("Bomb1", shop.bomb);
        shop.bomba2Image = Picture("Bomb2", shop.bomb);
        shop.bomba3Image = Picture("Bomb3", shop.bomb);
        shop.bomba4Image = Picture("Bomb4", shop.bomb);
        shop.bomba1Text = Label("Bomb1Count", shop.bomb);
        shop.bomba2Text = Label("Bomb2Count", shop.bomb);
        shop.bomba3Text = Label("Bomb3Count", shop.bomb);
        shop.bomba4Text = Label("Bomb4Count", shop.bomb);

        shop.canSayisiText = Label("Lives", shop.boosts);
        shop.mermiSayisiText = Label("AmmoPacks", shop.boosts);

        shop.para1 = Label("Gold1", shop.guns);
        shop.para2 = Label("Gold2", shop.bomb);
        shop.para3 = Label("Gold3", shop.boosts);
        shop.para4 = Label("Gold4", shop.satinAlma);

        shop.loadingMenu = Obj("LoadingPanel");
        shop.loading = Label("LoadingText", shop.loadingMenu);
        shop.loadingImage = Picture("LoadingBar", shop.loadingMenu);
        // An Image starts with fillAmount 1, so this bar is set empty and the printout shows fill
        // 0.00.
        shop.loadingImage.fillAmount = 0;
    }

    static void Level(int kind)
    {
        GameObject player = Obj("Player");
        player.tag = "Player";
        // Components keep the order they are added in, and the engine wakes, starts and updates
        // them in that order, so PlayerMovement runs before Shooter. GetComponent of a type gives
        // the first one added.
        PlayerMovement hareket = player.AddComponent<PlayerMovement>();
        Shooter shooter = player.AddComponent<Shooter>();
        player.AddComponent<Animator>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<AudioSource>();
        player.AddComponent<ParticleSystem>();

        // Exactly one flag is true for kind 1, 2 or 3; any other number leaves all three false.
        hareket.koyuGec = kind == 1;
        hareket.koyuKoru = kind == 2;
        hareket.koyuKurtar = kind == 3;
        hareket.verilenSure = 5;
        // The example lays out no zombies, so no kill can be scored: its kill goal is met at once.
        hareket.verilenOldurme = 0;
        hareket.healtEksi = 25;

        hareket.levellar = new[] { Obj("Level1", null, false), Obj("Level2", null, false), Obj("Level3", null, false) };
        hareket.hedef = new GameObject[3];
        Obj("H (0)").transform.position = new Vector3(2, 0, 0);
        Obj("H (1)").transform.position = new Vector3(2, 0, 8);
        Obj("H (2)").transform.position = new Vector3(10, 0, 8);
        hareket.cameras = Obj("Main Camera").transform;
        // The player stands at the origin unturned, so this world position (0, 2, 0) is also the
        // arrow's local place under it. From then on the arrow moves and turns with the player.
        hareket.okTransorm = Obj("Arrow", player).transform;
        hareket.okTransorm.position = new Vector3(0, 2, 0);
        Obj("Sound").AddComponent<AudioSource>();

        GameObject hud = Obj("HUD");
        hareket.healthSlider = hareket.barColor = Picture("HealthBar", hud);
        hareket.blood = Picture("Blood", hud);
        hareket.blood.color = Color.clear;
        hareket.healthButton = Obj("HealthButton", hud);
        hareket.canEkleText = Label("LivesLeft", hareket.healthButton);
        // Prefab makes an object and takes it back out of the scene list, so the engine never
        // wakes, updates, prints or finds it by name. Copies made by Instantiate do join the
        // scene.
        hareket.healthFx = Engine.Prefab("HealthFx").transform;
        hareket.deathSound = Clip("death");
        hareket.gameOver = Obj("GameOver");
        hareket.pauseMenu = Obj("PausePanel");
        hareket.finishMenu = Obj("FinishPanel", null, false);

        // The barrel's up points where the player faces: the bullet is pushed along its up.
        shooter.bulletSpawn = shooter.bombSpawn = Obj("BulletSpawn", player).transform;
        shooter.bulletSpawn.position = new Vector3(0, 1, 0.5f);
        // The quaternion (0.7071, 0, 0, 0.7071) is a quarter turn about x. It takes up (0, 1, 0)
        // to (0, 0, 1), which is the player's forward while the player is unturned, and as a child
        // the spawn turns with the player.
        shooter.bulletSpawn.rotation = new Quaternion(0.70710678f, 0, 0, 0.70710678f);
        shooter.bulletFx = Engine.Prefab("BulletFx").transform;
        shooter.bullet = Engine.Prefab("Bullet");
        // The Rigidbody is copied into each clone, velocity included, and the engine moves every
        // active body by its velocity at each physics step.
        shooter.bullet.AddComponent<Rigidbody>();
        shooter.bomb = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            shooter.bomb[i] = Engine.Prefab("Bomb" + i);
            shooter.bomb[i].AddComponent<Rigidbody>();
        }
        shooter.bombaSayisi = new int[4];
        shooter.guns = new GameObject[6];
        for (int i = 0; i < 6; i++)
            shooter.guns[i] = Obj("Gun" + i, player, false);
        shooter.gun0Active = Obj("Gun0Active", player, false);
        // Slot 0 stays null; indices 1 to 6 hold Muzzle1 to Muzzle6.
        shooter.gunParticle = new ParticleSystem[7];
        for (int i = 1; i < 7; i++)
            shooter.gunParticle[i] = Obj("Muzzle" + i, player).AddComponent<ParticleSystem>();
        shooter.atesSesi = Clip("shot");
        shooter.pompaliSes = Clip("shotgun");
        shooter.mermiBitme = Clip("empty");
        shooter.bulletText = Label("Bullets", hud);
        shooter.bombaText = Label("Bombs", hud);
        shooter.mermiButton = Obj("AmmoButton", hud);
        shooter.mermiButtonText = Label("AmmoPacksLeft", shooter.mermiButton);
        // FireButton reports CanFire between a press and a release, which the host's press and
        // release commands send to this object, found by name, as pointer down and up.
        shooter.atesEtmeButton = Obj("FireButton", hud).AddComponent<FireButton>();
        shooter.bombaAtma = Obj("BombButton", hud).AddComponent<FireButton>();

        BombShow bombShow = Obj("BombShow", hud).AddComponent<BombShow>();
        bombShow.bombShow = new GameObject[4];
        for (int i = 0; i < 4; i++)
            bombShow.bombShow[i] = Picture("BombIcon" + i, hud).gameObject;

        // Each pair is an object name and its tag. The host's touch command passes the first
        // active object with that tag and a Collider to the target's OnTriggerEnter, so Can1
        // answers before Can2 until Can1 is removed or switched off.
        foreach (string[] pickup in new[] { new[] { "Can1", "Can" }, new[] { "Can2", "Can" }, new[] { "Mermi1", "Mermi" },
            new[] { "Mermi2", "Mermi" }, new[] { "Hand", "Hand" }, new[] { "Exit", "FinishMenu" } })
        {
            GameObject item = Obj(pickup[0]);
            item.tag = pickup[1];
            item.AddComponent<Collider>();
        }

        // FinishPanel is laid out inactive, so FinishScore is not woken when the scene loads; its
        // Awake waits until the panel is set active.
        FinishScore finish = hareket.finishMenu.AddComponent<FinishScore>();
        finish.level1 = kind == 1;
        finish.level2 = kind == 2;
        finish.level3 = kind == 3;
        // Kind 2 gets 10, and kinds 1 and 3 get 30; zombieGorev is 0 only for kind 3.
        finish.timerGorev = kind == 2 ? 10 : 30;
        finish.zombieGorev = kind == 3 ? 0 : 1;
        GameObject panel = hareket.finishMenu;
        finish.altinText = Label("GoldScore", panel);
        finish.timerScoreText = Label("TimeScore", panel);
        finish.healthText = Label("HealthScore", panel);
        finish.zombieScoreText = Label("KillScore", panel);
        finish.timerScoreYazi = Label("TimeLabel", panel, "Time Score");
        finish.healthScoreYazi = Label("HealthLabel", panel, "Health Score");
        finish.zombieScoreYazi = Label("KillLabel", panel, "Kill Score");
        finish.yildizGorev1 = Label("Goal1", panel);
        finish.yildizGorev2 = Label("Goal2", panel);
        finish.yildizGorev3 = Label("Goal3", panel);
        finish.ileriText = Label("NextLabel", panel, "Next");
        finish.tekrarlaText = Label("RestartLabel", panel, "Restart");
        finish.yildiz = new[] { Obj("Star1", panel, false), Obj("Star2", panel, false), Obj("Star3", panel, false) };
        finish.carpi2 = new[] { Obj("X2_1", panel, false), Obj("X2_2", panel, false), Obj("X2_3", panel, false) };
    }

    /// <summary>
    /// Names should be unique in a scene, because Engine.Named and so the host's commands take the
    /// first object with a name, inactive ones included. During layout, SetActive only sets the
    /// flag, since waking waits for the layout's end.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent == null ? null : parent.transform;
        gameObject.SetActive(active);
        return gameObject;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(string name, GameObject parent, bool enabled = true)
    {
        Image image = Obj(name, parent).AddComponent<Image>();
        image.enabled = enabled;
        return image;
    }

    /// <summary>
    /// A clip is only a name: AudioSource.PlayOneShot prints it, so the name is what the sound line
    /// shows.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };
}
