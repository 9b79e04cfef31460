// The game's scenes as the Unity editor would hold them: each builder makes the objects that the
// scripts look up, with their names, paths and tags, and sets the scripts' public fields as the
// Inspector would. Art is a blank placeholder: empty materials and silent clips.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        Host.RegisterScene(0, Menu);
        // Levels 1 to 4 share one builder, so the race scenes differ only in the index that
        // Host.LoadLevel stores as the loaded level.
        for (int i = 1; i <= 4; i++) Host.RegisterScene(i, Race);
    }

    /// <summary>
    /// Builders run inside Host.LoadLevel while building is set. Host only brings behaviours up
    /// (Awake, OnEnable) after the builder returns, so the order in which a builder adds scripts
    /// and sets their fields does not reach those callbacks.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        // Parenting comes before the local position is zeroed, so a child sits at its parent's
        // origin. A root object sits at the world origin.
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.SetActive(active);
        return go;
    }

    static GameObject Sound(string name, GameObject parent = null)
    {
        GameObject go = Obj(name, parent);
        // Every sound object gets its own 0.3 s clip.
        go.AddComponent<AudioSource>().clip = new AudioClip { length = 0.3f };
        return go;
    }

    /// <summary>
    /// Each button gets a click sound, a renderer with its own material, a box collider and then
    /// the script T. The script is returned so the caller can set its fields.
    /// </summary>
    static T Button<T>(string name, GameObject parent) where T : Component
    {
        GameObject go = Sound(name, parent);
        go.AddComponent<Renderer>().material = new Material();
        go.AddComponent<BoxCollider>();
        return go.AddComponent<T>();
    }

    static TextMesh Text(string name, GameObject parent, string tag = "Untagged")
    {
        return Obj(name, parent, tag).AddComponent<TextMesh>();
    }

    static GameObject Camera(string name, string tag = "Untagged")
    {
        GameObject go = Obj(name, null, tag);
        go.AddComponent<Camera>();
        return go;
    }

    /// <summary>The explosion that mines, missiles and the test cage spawn.</summary>
    static EffectSequencer Explosion()
    {
        // Three children sit under a root that carries the refract sphere. Host.Prefab marks the
        // root as a template, so it never runs. Mine and Missile hold the returned
        // EffectSequencer, and instantiating that component hands back the copy's own sequencer.
        GameObject go = Obj("Explosion");
        go.AddComponent<ScaleAndDestroyRefractSphere>();
        Obj("Shockwave", go).AddComponent<ElectricShockwave>();
        Obj("Line", go).AddComponent<ExplosionLine>();
        Obj("Trail", go).AddComponent<ExplosionTrail>();
        return Host.Prefab(go.AddComponent<EffectSequencer>());
    }

    /// <summary>One buggy for the showroom and the race, with its weapon holder.</summary>
    static CarCustomization Buggy(string name, bool isPlayer, bool weaponsActive, EffectSequencer explosion, Vector3 position)
    {
        // Every buggy is tagged Player, opponents and the showroom buggy included.
        GameObject car = Obj(name, null, "Player");
        car.transform.position = position;
        car.AddComponent<Renderer>().material = new Material();
        car.AddComponent<Rigidbody>().mass = 1500;
        car.AddComponent<BoxCollider>();
        car.AddComponent<CarControl>();
        car.AddComponent<CarSettings>().isPlayer = isPlayer;
        car.AddComponent<CDamage>();
        // Starts disabled on every buggy, whatever its role.
        car.AddComponent<CarPosition>().enabled = false;
        car.AddComponent<CarExternalInputMobileJoystick>();
        var custom = car.AddComponent<CarCustomization>();
        custom.materials = new Material[10];
        // Ten separate materials, indexed 0 to 9 by changeCarColor's color.
        for (int i = 0; i < 10; i++) custom.materials[i] = new Material();

        // The PowerUps holder is active for the player, or when weapons are on. The showroom buggy
        // and the opponents pass false for both, so their whole weapon holder starts inactive.
        GameObject powerUps = Obj("PowerUps", car, "Untagged", weaponsActive || isPlayer);
        powerUps.AddComponent<Animation>();

        GameObject gun = Sound("Minigun", powerUps);
        gun.SetActive(weaponsActive);
        // Sets the customization's minigun and the local variable in one statement, so the lines
        // below can fill in the laser's fields.
        var minigun = custom.minigun = gun.AddComponent<miniGunLaser>();
        minigun.PowerUps = powerUps;
        GameObject laserB = Obj("LaserB", gun), laserD = Obj("LaserD", gun);
        minigun.LaserB = laserB.AddComponent<ParticleEmitter>();
        minigun.LaserD = laserD.AddComponent<ParticleEmitter>();
        // Each laser emitter gets its own ParticleCollision next to it on the same object.
        minigun.pColB = laserB.AddComponent<ParticleCollision>();
        minigun.pColD = laserD.AddComponent<ParticleCollision>();
        Obj("MuzzleFlash", gun).AddComponent<MuzzleFlashAnimate>();

        GameObject boostGO = Sound("Boost", powerUps);
        boostGO.SetActive(weaponsActive);
        var boost = custom.boost = boostGO.AddComponent<Boost>();
        boost.Buggy = car.rigidbody;
        boost.PowerUps = powerUps;
        boost.exhaust = boostGO.AddComponent<ParticleSystem>();

        // The mine is built at the scene root, not under the launcher, and becomes a template at
        // the prefab line below. Each Buggy call makes its own mine template, so a race scene
        // holds three.
        GameObject mine = Obj("Mine");
        mine.AddComponent<Mine>().prefab = explosion;
        GameObject launcher = Obj("MineLauncher", powerUps, "Untagged", weaponsActive);
        var mines = launcher.AddComponent<MineLauncher>();
        Transform[] mounts = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            // Named MountA to MountD. Their x offsets are i - 1.5, which gives -1.5, -0.5, 0.5 and
            // 1.5, all one unit behind the launcher.
            mounts[i] = Obj("Mount" + "ABCD"[i], launcher).transform;
            mounts[i].localPosition = new Vector3(i - 1.5f, 0, -1);
        }
        mines.MineAT = mounts[0];
        mines.MineBT = mounts[1];
        mines.MineCT = mounts[2];
        mines.MineDT = mounts[3];
        mines.prefab = Host.Prefab(mine.GetComponent<Mine>());

        GameObject missileGO = Sound("Missile", powerUps);
        // The Missile tag goes on the launcher object, which also carries the Missile script.
        missileGO.tag = "Missile";
        missileGO.SetActive(weaponsActive);
        var missile = missileGO.AddComponent<Missile>();
        missile.explosion = explosion;
        // The rocket noise child starts inactive.
        missile.rocketNoise = Obj("RocketNoise", missileGO, "Untagged", false);
        missile.exhaust = Obj("Exhaust", missileGO).AddComponent<ParticleSystem>();
        // The shield is a bare, named object with no script. The garage buttons find it by the
        // name Shield.
        Obj("Shield", powerUps, "Untagged", weaponsActive);
        return custom;
    }

    /// <summary>Scene 0: title, main menu, track and level select, garage with the showroom buggy.</summary>
    public static void Menu()
    {
        var menu = Obj("MainMenu").AddComponent<GameMainMenu>();
        Sound("clickEnter");
        // Only this camera is tagged MainCamera, and it orbits with CamMouseOrbit. The separate
        // "Camera" object below carries only an Animation.
        GameObject mainCamera = Camera("Main Camera", "MainCamera");
        mainCamera.transform.position = new Vector3(0, 2, -10);
        mainCamera.AddComponent<CamMouseOrbit>();
        Obj("Camera").AddComponent<Animation>();
        GameObject gui = Camera("GuiCamera");
        // Placed 50 units above the GUI camera.
        Obj("LoadingBG", gui).transform.localPosition = new Vector3(0, 50, 0);
        GameObject fps = Obj("FPS", gui);
        fps.AddComponent<GUIText>();
        fps.AddComponent<FramesPerSecond>();
        TextMesh gems = Text("Gems", gui);
        gems.gameObject.AddComponent<updateGems>();
        gems.gameObject.AddComponent<guiAlignment>().cam = gui.GetComponent<Camera>();
        // Tagged DBController, so scripts can reach the saved-upgrade writer by tag.
        Obj("DB", null, "DBController").AddComponent<HighScores_js>();
        Obj("inAppController").AddComponent<inAppController>();
        EffectSequencer explosion = Explosion();
        // The showroom buggy has isPlayer and weaponsActive both false. Its PowerUps holder starts
        // inactive until the garage buttons turn parts on.
        CarCustomization showroom = Buggy("Buggy", false, false, explosion, Vector3.zero);

        GameObject right = Obj("ButtonsRightAlign", gui);
        right.AddComponent<guiAlignmentRight>();
        GameObject mainMenu = Obj("mainMenu", right);
        Obj("Announcement", mainMenu);
        // The option, credits, login and ad panels start inactive. The main menu buttons hold
        // references to them for switching them on.
        GameObject options = Obj("OptionPanel", mainMenu, "Untagged", false);
        GameObject credits = Obj("CreditsPanel", mainMenu, "Untagged", false);
        GameObject login = Obj("LoginDialog", mainMenu, "Untagged", false);
        login.AddComponent<Login>();
        GameObject ads = Obj("AdPanel", mainMenu, "Untagged", false);
        TextMesh playerName = Text("PlayerName", mainMenu);
        playerName.gameObject.AddComponent<PlayerName>();
        playerName.gameObject.AddComponent<lookAtCamera>();

        // Title, track select and garage groups all sit at the scene root and start active.
        // GameMainMenu's item arrays at the end group them per menu page.
        GameObject title = Obj("Title"), titleButtons = Obj("TitleButtons");
        GameObject trackSelect = Obj("TrackSelect"), trackButtons = Obj("TrackButtons");
        GameObject garage = Obj("Garage"), garageButtons = Obj("GarageButtons");
        garage.AddComponent<rotateToCar>();

        // TouchToStart carries menuButtonsMain with touchToStart set. The Next call adds a
        // menuButtonsNextBack to it as well. A click calls OnMouseDown on every script of the
        // object, so both react to one click.
        var touch = Button<menuButtonsMain>("TouchToStart", title);
        touch.touchToStart = true;
        touch.gems = gems.gameObject;
        touch.mainMenuButtons = mainMenu;
        touch.title = title;
        touch.titleButtons = titleButtons;
        Next(touch.gameObject, menu, true);
        // One button per name, each with exactly the one flag matching its name set true. All of
        // them share the same panel references.
        foreach (string name in new[] { "SingleP", "Options", "Credits", "Login", "RemoveAds", "Exit" })
        {
            var b = Button<menuButtonsMain>(name, mainMenu);
            b.singleP = name == "SingleP";
            b.Options = name == "Options";
            b.Credits = name == "Credits";
            b.login = name == "Login";
            b.removeAds = name == "RemoveAds";
            b.exit = name == "Exit";
            b.optionPanel = options;
            b.credits = credits;
            b.loginDialog = login;
            b.adPanel = ads;
            b.guiLevelSelect = trackSelect;
            b.guiLevelSelectButtons = trackButtons;
            b.title = title;
            b.titleButtons = titleButtons;
            // Only SingleP also gets a menuButtonsNextBack to move the menu forward.
            if (b.singleP) Next(b.gameObject, menu, true);
        }
        foreach (string name in new[] { "Sound", "Steering", "Resolution", "Tilt" })
        {
            var b = Button<menuButtonsOptions>(name, options);
            // Each options button carries its own TextMesh, used for all four text fields.
            // Whatever setting the button changes is shown on its own label.
            TextMesh label = b.gameObject.AddComponent<TextMesh>();
            b.sound = name == "Sound";
            b.steering = name == "Steering";
            b.resolution = name == "Resolution";
            b.tiltSensitivity = name == "Tilt";
            b.soundText = b.steeringText = b.resolutionText = b.tiltText = label;
        }
        foreach (string name in new[] { "RemoveAds", "Gems10", "Gems30" })
        {
            var b = Button<menuButtonsRemoveAds>(name, ads);
            b.removeAds = name == "RemoveAds";
            b.gems10 = name == "Gems10";
            b.gems30 = name == "Gems30";
        }
        Button<SinglePlayer>("SinglePlayer", titleButtons);
        Button<LevelDisplay>("LevelDisplay", titleButtons);
        Button<Quit>("Quit", titleButtons);

        // Four tracks. Tracks 2 to 4 get a Lock child as their unlock object and stop there. Only
        // track 1 gets the selector, the indicator and level buttons.
        for (int t = 1; t <= 4; t++)
        {
            GameObject diff = Obj("track" + t + "difficulty", trackSelect);
            diff.AddComponent<Renderer>().material = new Material();
            diff.AddComponent<renderDepth>();
            var b = Button<menuButtonsTrackSelect>("Track" + t, trackButtons);
            b.track1 = t == 1;
            b.track2 = t == 2;
            b.track3 = t == 3;
            b.track4 = t == 4;
            b.guiLevelSelectButtons = trackButtons;
            if (t > 1) b.unlockGO = Obj("Lock", b.gameObject);
            if (t > 1) continue;
            var selector = Obj("Selector", diff).AddComponent<levelSelector>();
            var indicator = Obj("Indicator", diff).AddComponent<levelIndicator>();
            // The chained assignment puts the selector and the indicator both at x 4.5 in the
            // difficulty object's space.
            selector.transform.localPosition = indicator.transform.localPosition = new Vector3(4.5f, 0, 0);
            for (int level = 0; level < 3; level++)
            {
                var l = Button<levelSelectButtons>("Level" + level, diff);
                // Levels 0, 1 and 2 land at x -2, 0 and 2.
                l.transform.localPosition = new Vector3(level * 2 - 2, 0, 0);
                l.track = 1;
                l.buttonLevel = level;
                l.selector = selector;
                l.indicator = indicator;
            }
        }
        // The Next button switches from track select to the garage groups through
        // menuButtonsTrackSelect. It also gets a menuButtonsNextBack from the Next call.
        var next = Button<menuButtonsTrackSelect>("Next", trackButtons);
        next.next = true;
        next.selectBuggy = garage;
        next.selectBuggyButtons = garageButtons;
        next.guiLevelSelectButtons = trackButtons;
        Next(next.gameObject, menu, true);
        Next(Button<menuButtonsNextBack>("Back", trackButtons).gameObject, menu, false);

        // The garage's upgrade menus hang under one object tagged Menus.
        GameObject menus = Obj("Menus", garage, "Menus");
        GameObject menuMissile = Obj("MenuMissile", menus), menuMinigun = Obj("MenuMinigun", menus);
        GameObject menuBoost = Obj("MenuBoost", menus), menuShield = Obj("MenuShield", menus);
        GameObject menuMine = Obj("MenuMine", menus), menuCar = Obj("MenuCar", menus);
        // Button names repeat across menus, such as Damage under both MenuMissile and MenuMinigun.
        // A path such as MenuMinigun/Damage tells them apart, because Host matches paths from the
        // last name back through the parents. MenuShield and MenuMine get no buttons.
        foreach (string name in new[] { "Damage", "Lifespan", "Accuracy" })
        {
            var b = Button<UpgradeButtonsMissile>(name, menuMissile);
            b.Damage = name == "Damage";
            b.Lifespan = name == "Lifespan";
            b.Accuracy = name == "Accuracy";
        }
        foreach (string name in new[] { "Damage", "Ammo", "Accuracy" })
        {
            var b = Button<UpgradeButtonsLaser>(name, menuMinigun);
            b.MinigunDamage = name == "Damage";
            b.MinigunAmmo = name == "Ammo";
            b.MinigunAccuracy = name == "Accuracy";
        }
        foreach (string name in new[] { "Force", "Fuel", "RamDamage" })
        {
            var b = Button<UpgradeButtonsBoost>(name, menuBoost);
            b.boostForce = name == "Force";
            b.boostFuel = name == "Fuel";
            b.boostRamDamage = name == "RamDamage";
        }
        foreach (string name in new[] { "Acceleration", "Topspeed", "Handling", "Health" })
        {
            var b = Button<UpgradeButtonsCar>(name, menuCar);
            b.carAcceleration = name == "Acceleration";
            b.CarTopspeed = name == "Topspeed";
            b.CarHandling = name == "Handling";
            b.CarHealth = name == "Health";
        }
        // These child names come from Buggy: Missile, Minigun, Boost, Shield and MineLauncher.
        Transform weapons = showroom.transform.Find("PowerUps");
        foreach (string name in new[] { "Missile", "Minigun", "Boost", "Shield", "Mine", "Car", "Color", "StartRace" })
        {
            var b = Button<menuButtonsUpgrade>(name, garageButtons);
            b.missileSelect = name == "Missile";
            b.minigunSelect = name == "Minigun";
            b.boostSelect = name == "Boost";
            b.shieldSelect = name == "Shield";
            b.mineSelect = name == "Mine";
            b.carSelect = name == "Car";
            b.colorSelect = name == "Color";
            b.startRace = name == "StartRace";
            b.powerUps = weapons.gameObject;
            b.missileLauncher = weapons.Find("Missile").gameObject;
            b.minigun = weapons.Find("Minigun").gameObject;
            b.boost = weapons.Find("Boost").gameObject;
            b.shield = weapons.Find("Shield").gameObject;
            b.mine = weapons.Find("MineLauncher").gameObject;
            b.menuMissile = menuMissile;
            b.menuMinigun = menuMinigun;
            b.menuBoost = menuBoost;
            b.menuShield = menuShield;
            b.menuMine = menuMine;
            b.menuCar = menuCar;
            // Only the Color button gets the showroom buggy to recolour.
            if (b.colorSelect) b.selectCar = showroom;
        }
        Next(Button<menuButtonsNextBack>("Back", garageButtons).gameObject, menu, false);

        // The gems display appears in the main, track and car groups but not in the title group.
        menu.selectCar = showroom;
        menu.titleItems = new[] { title, titleButtons };
        menu.mainItems = new[] { mainMenu, gems.gameObject };
        menu.trackItems = new[] { trackSelect, trackButtons, gems.gameObject };
        menu.carItems = new[] { garage, garageButtons, gems.gameObject };
        menu.carButtons = new[] { menuMissile, menuMinigun, menuBoost, menuShield, menuMine, menuCar };
    }

    /// <summary>
    /// Sets exactly one of next and back, depending on the flag.
    /// </summary>
    static void Next(GameObject button, GameMainMenu menu, bool next)
    {
        var b = button.AddComponent<menuButtonsNextBack>();
        b.mainMenu = menu;
        b.next = next;
        b.back = !next;
    }

    /// <summary>Scenes 1-4: the race, with the player's buggy and two opponents.</summary>
    public static void Race()
    {
        var game = Obj("Game").AddComponent<GameMain>();
        // The chained assignment sets both flags true on the race's GameMain.
        game.chooseCar = game.startRace = true;
        Camera("Main Camera", "MainCamera").transform.position = new Vector3(0, 5, -10);
        GameObject gui = Camera("GuiCam");
        game.tiltDisplay = Obj("tiltDisplay", gui);
        game.tiltBG = Obj("tiltBG", gui);
        Obj("LoadingBG", gui).transform.localPosition = new Vector3(0, 50, 0);
        game.countDown = Text("CountDown", gui);
        // Tagged WeaponDisplay, so it is found by tag.
        Text("WeaponDisplay", gui, "WeaponDisplay");
        Obj("CrossHair").AddComponent<GUITexture>();
        var respawn = Text("Respawn", gui);
        // The respawn counter writes to its own TextMesh. The object starts inactive once the
        // script is in place.
        respawn.gameObject.AddComponent<respawnCount>().Text = respawn;
        respawn.gameObject.SetActive(false);

        EffectSequencer explosion = Explosion();
        // The player starts at z 10, with the opponents 4 units to either side on the same line.
        CarCustomization player = Buggy("PlayerBuggy", true, true, explosion, new Vector3(0, 0, 10));
        CarCustomization left = Buggy("Opponent1", false, false, explosion, new Vector3(-4, 0, 10));
        CarCustomization right = Buggy("Opponent2", false, false, explosion, new Vector3(4, 0, 10));
        // The player's minigun is aimed at the left opponent from the start.
        player.minigun.target = left.transform;
        game.selectCar = player;
        // The order of the cars in carPosition is player, left, right.
        game.carPosition = new[] { player, left, right }.Select(c => c.GetComponent<CarPosition>()).ToArray();
        // Three empty objects tagged Position, Timer1 to Timer3.
        for (int i = 1; i <= 3; i++) Obj("Timer" + i, null, "Position");
        // Both routes start inactive.
        game.route1 = Obj("Route1", null, "Untagged", false);
        game.route2 = Obj("Route2", null, "Untagged", false);
        game.carsLeft = new[] { left.gameObject };
        game.carsRight = new[] { right.gameObject };
        game.carsR1Leftpos = new[] { Obj("StartLeft") };
        // Each start position lies 10 units ahead of its opponent's spawn point, at z 20.
        game.carsR1Leftpos[0].transform.position = new Vector3(-4, 0, 20);
        game.carsR1Rightpos = new[] { Obj("StartRight") };
        game.carsR1Rightpos[0].transform.position = new Vector3(4, 0, 20);
        for (int i = 1; i <= 2; i++)
        {
            // Gem points stand at z 30 and 60, and power-up points at z 45 and 75.
            Obj("GemPoint" + i, null, "GemPoint").transform.position = new Vector3(0, 0, 30 * i);
            Obj("PowerUpPoint" + i, null, "PowerUpPoint").transform.position = new Vector3(0, 0, 30 * i + 15);
        }
        GameObject gemGroup = Obj("GemGroup");
        for (int i = 0; i < 3; i++)
        {
            GameObject gem = Obj("Gem" + i, gemGroup);
            gem.AddComponent<Animation>();
            gem.AddComponent<Gem>();
        }
        // The gem group with its three gems, and an empty power-up group, become templates for
        // GameMain to copy.
        game.GemGroups = new[] { Host.Prefab(gemGroup) };
        game.PowerUpGroup = Host.Prefab(Obj("PowerUpGroup"));
        var cage = Obj("Cage");
        cage.transform.position = new Vector3(0, 0, 100);
        cage.AddComponent<BoxCollider>();
        // The cage stands at z 100 and gets the explosion's root object, which is already a
        // template.
        cage.AddComponent<ExplosionTestCage>().explPrefab = explosion.gameObject;

        GameObject pauseMenu = Obj("PauseMenu", gui, "Untagged", false);
        GameObject tutorial = game.tutorial = Obj("Tutorial", gui, "Untagged", false);
        // Pause reads game.tutorial, tiltDisplay, tiltBG and selectCar, so those must be set
        // first, as they are above. The pause and reset buttons are built active, then switched
        // off.
        game.pauseButton = Pause("PauseButton", gui, game, pauseMenu).gameObject;
        game.resetCarButton = Pause("ResetCar", gui, game, pauseMenu).gameObject;
        game.pauseButton.SetActive(false);
        game.resetCarButton.SetActive(false);
        // The tutorial's OK button is a pause-type button with tutorialOK set.
        Pause("OK", tutorial, game, pauseMenu);
        foreach (string name in new[] { "Resume", "Retry", "CarSelect", "TrackSelect", "Rules" }) Pause(name, pauseMenu, game, pauseMenu);
    }

    /// <summary>
    /// Exactly one flag matches the name. The Pause and ResetCar buttons both hold the player's
    /// CarPosition through game.selectCar.
    /// </summary>
    static menuButtonsPause Pause(string name, GameObject parent, GameMain game, GameObject pauseMenu)
    {
        var b = Button<menuButtonsPause>(name, parent);
        b.PauseButton = name == "PauseButton";
        b.resetCarButton = name == "ResetCar";
        b.tutorialOK = name == "OK";
        b.returnButton = name == "Resume";
        b.Retry = name == "Retry";
        b.carSelect = name == "CarSelect";
        b.trackSelect = name == "TrackSelect";
        b.rules = name == "Rules";
        b.tutorial = game.tutorial;
        b.pauseMenu = pauseMenu;
        b.carPos = game.selectCar.GetComponent<CarPosition>();
        b.tiltDisplay = game.tiltDisplay;
        b.tiltBG = game.tiltBG;
        return b;
    }
}
