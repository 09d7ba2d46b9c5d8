// Does Unity's part for the game: builds each scene's objects from the game's own classes, with the
// values that the scene's inspector would hold. Art is not written: materials, sprites, clips and
// animator controllers are blank placeholders, and only what the scripts read gets a value.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    // The build order.
    public static readonly string[] Names = { "MainMenu", "Map", "GamePlay", "Store", "Settings" };

    /// <summary>
    /// Game passes Build to Host.Launch together with Names, so the case numbers must follow the
    /// order of Names. Any other index builds nothing.
    /// </summary>
    public static void Build(int index)
    {
        switch (index)
        {
            case 0: MainMenu(); break;
            case 1: Map(); break;
            case 2: GamePlay(); break;
            case 3: Store(); break;
            case 4: Settings(); break;
        }
    }

    /// <summary>
    /// The parent is set before SetActive, so a child made under an inactive parent stays hidden
    /// even when created active. A null parent makes a root object.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The position is set after parenting, so it is relative to the parent; with no parent it is a
    /// world position.
    /// </summary>
    static GameObject Make(string name, Transform parent, Vector3 localPosition, bool active = true)
    {
        GameObject go = Make(name, parent, active);
        go.transform.localPosition = localPosition;
        return go;
    }

    static T Add<T>(string name, Transform parent, bool active = true) where T : Component, new() => Make(name, parent, active).AddComponent<T>();

    /// <summary>
    /// The object's name, not the field it fills, is what Show prints before the label's text.
    /// </summary>
    static Text Label(string name, Transform parent) => Add<Text>(name, parent);

    static Text Label(string name, GameObject parent) => Add<Text>(name, parent.transform);

    /// <summary>
    /// Name and tag are the same string, and the object is created at the root.
    /// </summary>
    static GameObject Tagged(string tag)
    {
        GameObject go = Make(tag);
        go.tag = tag;
        return go;
    }

    /// <summary>
    /// Trigger boxes are for pickups and markers; solid boxes are for ground and obstacles.
    /// </summary>
    static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger = false)
    {
        var box = go.AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Items are numbered from 1: Blank&lt;Sprite&gt;("Power", 4) gives Power1 to Power4, and a
    /// count of 0 gives an empty array.
    /// </summary>
    static T[] Blank<T>(string name, int count) where T : Object, new()
    {
        var items = new T[count];
        for (int i = 0; i < count; i++)
        {
            items[i] = new T { name = name + (i + 1) };
        }
        return items;
    }

    static void MainMenu()
    {
        var menu = Make("MainMenu");
        // Before the texts: it marks the launch that MainMenuSceneTexts reads.
        var script = menu.AddComponent<MainMenuScript>();
        menu.AddComponent<StartAppBackPlugin>();

        // Show finds this object's ImmortalSounds to report the music as playing or silent. The
        // same object goes to Host.Prefab and to texts.soundPre.
        var music = Make("Music");
        music.AddComponent<AudioSource>().loop = true;
        music.AddComponent<ImmortalSounds>();
        Host.Prefab(music);

        // Each scene's UI hangs under a root object named "Canvas", the only roots that Show
        // prints.
        Transform canvas = Make("Canvas").transform;
        var texts = canvas.gameObject.AddComponent<MainMenuSceneTexts>();
        texts.mm = script;
        texts.soundPre = music;
        texts.StageModeButtonText = Label("StageModeButton", canvas);
        texts.EndlessModeButtonText = Label("EndlessModeButton", canvas);
        texts.FBConnectButtonText = Label("ConnectButton", canvas);
        texts.gems10reward = Label("GemsRewardButton", canvas);
        texts.RemoveText = Label("RemoveAdsButton", canvas);
        texts.RestoreText = Label("RestoreButton", canvas);
        GameObject board = Make("LeaderBoardPanel", canvas);
        texts.LeaderBoardText = Label("Title", board);
        texts.LeaderBoardRankText = Label("Rank", board);
        texts.LeaderBoardNameText = Label("Name", board);
        texts.LeaderBoardScoreText = Label("Score", board);
        // Made inactive, so Show omits this panel and its labels until a script activates it.
        GameObject loading = Make("LoadingPanel", canvas, false);
        texts.LoadingModeText = Label("Mode", loading);
        texts.EndlessUnLockInfoText = Label("UnlockInfo", loading);
        texts.LangPanel = Make("LangPanel", canvas);
    }

    static void Map()
    {
        Transform canvas = Make("Canvas").transform;
        var texts = canvas.gameObject.AddComponent<MapSceneTexts>();
        texts.StageModeText = Label("Title", canvas);
        texts.ObjectivesButtonText = Label("ObjectivesButton", canvas);
    }

    static void Settings()
    {
        Transform canvas = Make("Canvas").transform;
        var texts = canvas.gameObject.AddComponent<SettingsSceneTexts>();
        texts.SettingsText = Label("Title", canvas);
        texts.MusicButtonText = Label("MusicButton", canvas);
        texts.SoundButtonText = Label("SoundButton", canvas);
        texts.VibrationButtonText = Label("VibrationButton", canvas);
        texts.SenstivityButtonText = Label("SensitivityButton", canvas);
        texts.LangPanel = Make("LangPanel", canvas);
    }

    static void Store()
    {
        Transform canvas = Make("Canvas").transform;
        var texts = canvas.gameObject.AddComponent<StoreSceneTexts>();
        // Both components sit on the canvas object, so click targets beginning with "Store." reach
        // this component through Find.
        var store = canvas.gameObject.AddComponent<Store>();

        GameObject top = Make("TopBar", canvas);
        texts.CoinText = Label("CoinsLabel", top);
        store.coinText = Label("Coins", top);
        texts.GemsText = Label("GemsLabel", top);
        store.gemText = Label("Gems", top);
        // The order is coins first, then gems.
        texts.GetMoreButtonText = new[] { Label("GetMoreCoinsButton", top), Label("GetMoreGemsButton", top) };

        store.chest = Make("MysteryBoxesTab", canvas);
        store.simplePower = Make("PowersTab", canvas);
        store.character = Make("CharactersTab", canvas);
        store.specialPower = Make("SpecialPowersTab", canvas);
        store.chestBar = Make("MysteryBoxBar", canvas);
        store.SimplePowerBar = Make("PowerBar", canvas);
        store.SpecialPowerBar = Make("SpecialPowerBar", canvas);
        store.SP1Text = Label("HighJumps", store.SpecialPowerBar);
        store.SP2Text = Label("Shields", store.SpecialPowerBar);
        store.SP3Text = Label("HeadStarts", store.SpecialPowerBar);
        store.SP4Text = Label("DoubleCoins", store.SpecialPowerBar);
        store.CharacterGO = Make("CharacterView", canvas);
        store.selectedChar = Add<Image>("Character", store.CharacterGO.transform);
        store.jailBars = Make("JailBars", store.CharacterGO.transform);
        store.chara = Add<Image>("ChosenCharacter", canvas);
        store.selectedItem = Add<Image>("SelectedItem", canvas);
        store.selectedItemText = Label("SelectedItemName", canvas);
        store.QuesMark = Make("QuestionMark", canvas);

        GameObject price = Make("Price", canvas);
        store.cost = Label("Cost", price);
        store.coinCost = Make("CoinIcon", price.transform);
        store.gemCost = Make("GemIcon", price.transform);
        store.BuyButton = Make("BuyButton", canvas);
        texts.BuyButtonText = Label("Label", store.BuyButton);

        store.Upgrade = Make("Upgrade", canvas);
        texts.UpgradeButtonText = Label("UpgradeButton", store.Upgrade);
        texts.NowText = Label("NowLabel", store.Upgrade);
        store.NowText = Label("Now", store.Upgrade);
        texts.UpgradeText = Label("NextLabel", store.Upgrade);
        store.UpgradeText = Label("Next", store.Upgrade);
        GameObject bar = Make("LevelBar", store.Upgrade.transform);
        // Six marks named by level: i = 0 gives "Level2" and i = 5 gives "Level7".
        store.upgradeValue = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            store.upgradeValue[i] = Make("Level" + (i + 2), bar.transform);
        }

        // Inactive at start. Its Contents has no Text, so Show prints the InputField's text once
        // the list is shown.
        store.mysteryBoxListCan = Make("MysteryBoxList", canvas, false);
        store.MysteryBoxText = Add<InputField>("Contents", store.mysteryBoxListCan.transform);
        // The InputField sits on ItemsWon itself, which is active, so its text appears in Show
        // straight away.
        store.MysteryBoxItemsWon = Make("ItemsWon", canvas);
        store.MysteryBoxItemsWon.AddComponent<InputField>();

        store.BuyGoldPanel = Make("BuyCoinsPanel", canvas);
        store.BuyGemsPanel = Make("BuyGemsPanel", canvas);
        // Both labels are named "BuyButton". In Show they are told apart by the parent panel above
        // them in the indentation.
        texts.BuyButton = new[] { Label("BuyButton", store.BuyGoldPanel), Label("BuyButton", store.BuyGemsPanel) };

        // There are three mystery boxes, four powers, two characters and four special powers.
        store.chestSprite = Blank<Sprite>("MysteryBox", 3);
        store.simplePowerSprite = Blank<Sprite>("Power", 4);
        store.charSprite = Blank<Sprite>("Character", 2);
        store.specialPowerSprite = Blank<Sprite>("SpecialPower", 4);
    }

    // The game scene: the runner on a street of track pieces that the GameController recycles.
    public const float Lane = 3;

    static void GamePlay()
    {
        // The street under the whole run, where the intro plays before the track is laid.
        GameObject street = Make("Street", null, new Vector3(0, -0.5f, 0));
        street.tag = "Ground";
        // The box's centre is at x -50000 and it is 100100 long, so it spans x from -100050 to 50.
        // Its top is at y 0 (object at -0.5, half height 0.5), and its 40-unit width covers all
        // three lanes.
        Box(street, new Vector3(-50000, 0, 0), new Vector3(100100, 1, 40));
        var streetMaterial = new Material { name = "Street" };

        // The project's layer matrix: the runner (8) passes through obstacles on layer 9 while invincible.
        Physics.IgnoreLayerCollision(8, 9);
        // A yaw of 270 degrees turns the runner's forward from +z to -x, the direction track
        // pieces run. It starts at x -5 on the street's top.
        GameObject runnerGo = Make("Runner", null, new Vector3(-5, 0, 0));
        runnerGo.tag = "Player";
        // Layer 8 is the runner's side of the IgnoreLayerCollision pair above.
        runnerGo.layer = 8;
        runnerGo.transform.eulerAngles = new Vector3(0, 270, 0);
        runnerGo.AddComponent<Rigidbody>();
        // The box runs from the runner's feet at y 0 to y 2.
        Box(runnerGo, new Vector3(0, 1, 0), new Vector3(1, 2, 1));
        runnerGo.AddComponent<Animator>().Play("Run");
        runnerGo.AddComponent<AudioSource>();
        runnerGo.AddComponent<SlideClip>();
        var run = runnerGo.AddComponent<RunningC>();
        run.speed = 30;
        run.jumpSpeed = 800;
        run.grav = 40;
        run.slideTime = 0.7f;
        run.moveSpeed = 0.5f;
        run.distOffset = 0.5f;
        run.magnetPowerUpTime = 5;
        run.multiplierPowerUpTime = 10;
        run.sneakerPowerUpTime = 10;
        run.DoubleCoinPowerUpTime = 15;
        run.ShieldPowerUpTime = 10;
        run.shieldMode = Add<SpriteRenderer>("ShieldBubble", runnerGo.transform);
        run.coinSound = new AudioClip { name = "Coin" };
        run.slideSound = new AudioClip { name = "Slide" };
        run.footStepsSound = new AudioClip { name = "FootSteps" };
        run.jumpUpSound = new AudioClip { name = "JumpUp" };
        run.jumpDownSound = new AudioClip { name = "JumpDown" };
        run.HitDustbin = new AudioClip { name = "HitDustbin" };
        run.HitTrucks = new AudioClip { name = "HitTrucks" };
        run.HitObst = new AudioClip { name = "HitObstacle" };
        run.changeLaneSounds = new AudioClip { name = "ChangeLane" };
        run.powerTakenSound = new AudioClip { name = "PowerTaken" };

        // The local z of -6 is turned by the runner's yaw into +6 along world x, so with the
        // runner at x -5 the chaser starts at x 1, six units behind it.
        GameObject chaserGo = Make("Chaser", runnerGo.transform, new Vector3(0, 0, -6));
        var chaser = chaserGo.AddComponent<Chaser>();
        chaser.player = runnerGo;
        chaser.mr = chaserGo.AddComponent<MeshRenderer>();
        chaser.chaseTime = 3;
        chaser.zStart = -2;
        chaser.rotAng = 10;
        run.chaser = chaser;

        // The shadow is a root object that is given the runner's transform rather than being its
        // child.
        var shadow = Add<ShadowMover>("Shadow", null);
        shadow.player1 = runnerGo.transform;
        run.shadow = shadow;
        run.d1 = Door("Door1");
        run.d2 = Door("Door2");
        run.mainCam = Make("MainCamera");
        run.animCam = Make("IntroCamera");
        run.blastObj = Make("Blast");
        run.blast = run.blastObj.AddComponent<Animator>();
        Tagged("Sounds").AddComponent<AudioSource>();
        Tagged("Sounds1").AddComponent<AudioSource>();
        Tagged("AdMobs").AddComponent<AdMobsInter>();

        // The controller's components share one object tagged GameController, and the runner
        // reaches the GameController through run.gc.
        GameObject controller = Make("GameController");
        controller.tag = "GameController";
        var gc = controller.AddComponent<GameController>();
        var scores = controller.AddComponent<Scores>();
        controller.AddComponent<LevelsParams>();
        var levelUp = controller.AddComponent<LevelUpAndPauseCanvas>();
        var curve = controller.AddComponent<CurvedShaderScript>();
        var texts = controller.AddComponent<GamePlaySceneTexts>();
        var buttons = controller.AddComponent<CanvasButtons>();
        controller.AddComponent<AudioSource>();
        run.gc = gc;
        // The curve script is given only the street's material. Show prints its Offset.x.
        curve.Mats = new[] { streetMaterial };
        scores.acn = new RuntimeAnimatorController { name = "CoinSpin" };
        scores.ac90 = new RuntimeAnimatorController { name = "CoinSpin90" };

        GameObject particles = Make("Particles");
        run.ps = particles.AddComponent<ParticleSystem>();
        var follow = particles.AddComponent<ParticleFollow>();
        follow.cb = buttons;
        follow.yVal = 0.2f;

        gc.player1 = runnerGo;
        // Lanes sit at z -3, 0 and 3, which LaneOf reads as left, middle and right.
        gc.distBtwLanes = Lane;
        gc.maxNoOfStages = 3;
        gc.distBtwObjs = 20;
        gc.probabilityOfGems = 2;
        gc.probabilityOfPowers = 3;
        gc.probabilityOfCoins = 3;
        gc.temStg = new List<GameObject>();
        gc.temObj = new List<GameObject>();
        gc.Rain = Make("Rain");
        gc.Snow = Make("Snow");
        gc.SunnySky = new Material { name = "SunnySky" };
        gc.RainySky = new Material { name = "RainySky" };
        gc.SnowySky = new Material { name = "SnowySky" };
        // Three plain street pieces and one with trucks, which is the only piece given a non-null
        // trucksOf; stage mode has two more pieces.
        gc.genStagesParts = new List<GameObject> { Piece("Street1", null), Piece("Street2", null), Piece("Street3", null), Piece("TruckStreet", run) };
        gc.genStagesPartsStages = new List<GameObject> { Piece("StageStreet1", null), Piece("StageStreet2", null) };
        gc.genObstParts = new List<GameObject>();
        for (int i = 1; i <= 4; i++)
        {
            gc.genObstParts.Add(SlideBar("SlideBar" + i, false));
            gc.genObstParts.Add(JumpBlock("JumpBlock" + i, false));
        }
        for (int i = 1; i <= 3; i++)
        {
            gc.genObstParts.Add(Sign("Sign" + i));
            gc.genObstParts.Add(Car("Car" + i, true, 0.2f));
            gc.genObstParts.Add(Bin("Bin" + i));
        }
        gc.genObstParts.Add(JumpBlock("JumpWall1", true));
        gc.genObstParts.Add(JumpBlock("JumpWall2", true));
        gc.genObstParts.Add(SlideBar("SlideWall", true));
        gc.genObstParts.Add(Car("Bus1", false, 0.3f));
        gc.genObstParts.Add(Car("Bus2", false, 0.3f));
        // The pool holds 8 from the first loop, 9 from the second, then two jump walls, a slide
        // wall and two buses, 22 in all; objCounter takes that count.
        gc.objCounter = gc.genObstParts.Count;
        // The tutorial's obstacles, where the scene holds them along the first pieces of a stage.
        gc.ObsOfTut = new[] { At(JumpBlock("TutJumpBlock", false), -100, 0), At(SlideBar("TutSlideBar", false), -140, 0),
            At(Car("TutCar1", true, 0.2f), -180, 0), At(Car("TutCar2", true, 0.2f), -215, Lane), At(Car("TutCar3", true, 0.2f), -215, -Lane),
            At(Bin("TutBin"), -235, 0) };

        // The three coin materials are shared by every coin line.
        var bronze = new Material { name = "Bronze" };
        var silver = new Material { name = "Silver" };
        var gold = new Material { name = "Gold" };
        gc.JCoins = new List<GameObject>();
        gc.SCoins = new List<GameObject>();
        for (int i = 1; i <= 6; i++)
        {
            gc.JCoins.Add(CoinLine("JumpCoins" + i, true, bronze, silver, gold));
            gc.SCoins.Add(CoinLine("SlideCoins" + i, false, bronze, silver, gold));
        }
        // Thirteen collectables, one for each value 0 to 12 of collectableItems, each named after
        // its value and hidden until used.
        gc.collectableParts = new GameObject[13];
        for (int i = 0; i < 13; i++)
        {
            var item = (CollectablesNames.collectableItems)i;
            GameObject c = Make(item.ToString(), null, false);
            Box(c, Vector3.zero, new Vector3(1.5f, 1.5f, 1.5f), true);
            c.AddComponent<Collectables>().collectableType = item;
            gc.collectableParts[i] = c;
        }
        // The power types are 1 for magnet, 2 for multiplier and 3 for sneakers.
        gc.powers = new[] { PowerUp("Magnet", 1), PowerUp("Multiplier", 2), PowerUp("Sneakers", 3) };
        // Active in the scene: it hides itself on waking.
        gc.Gem1 = Make("Gem");
        Box(gc.Gem1, Vector3.zero, new Vector3(1.5f, 1.5f, 1.5f), true);
        var gem = gc.Gem1.AddComponent<Gems>();

        Transform canvas = Make("Canvas").transform;
        GameObject start = Make("StartPanel", canvas);
        levelUp.StartPanel = start;
        texts.ModeTextStartText = Label("Mode", start);
        texts.ObjectiveButtonStartText = Label("ObjectivesButton", start);
        texts.StartButtonText = Label("StartButton", start);

        // The HUD is active from the start, so Show lists it in front of the start panel's
        // siblings.
        GameObject hud = Make("GamePlayCanvas", canvas);
        run.GamePlayCanv = hud;
        run.dist = Label("Score", hud);
        scores.scTxt = Label("Coins", hud);
        // One "Gems" label is shared by the controller, the runner and the gem, so any of them can
        // change the shown count.
        gc.gemT = run.gemsTxt = gem.gemT = Label("Gems", hud);
        run.CoinCollectionAnim = scores.scTxt.gameObject.AddComponent<Animator>();
        run.headStart = Make("HeadStartButton", hud.transform);
        run.DoubleCoinsButton = Make("DoubleCoinsButton", hud.transform);
        run.DoubleCoinsButtonText = Label("Count", run.DoubleCoinsButton);
        run.ShieldButton = Make("ShieldButton", hud.transform);
        run.ShieldButtonText = Label("Count", run.ShieldButton);
        run.SneakersButtton = Make("HighJumpButton", hud.transform);
        run.SneakersButttonText = Label("Count", run.SneakersButtton);
        // Each timer's Fill image is what Show reports: while its fillAmount is below 1 the line
        // ends with "(filled x.xx)".
        run.MagImg = Make("MagnetTimer", hud.transform);
        run.magTimer = Add<Image>("Fill", run.MagImg.transform);
        run.MulImg = Make("MultiplierTimer", hud.transform);
        run.mulTimer = Add<Image>("Fill", run.MulImg.transform);
        run.JumpImg = Make("HighJumpTimer", hud.transform);
        run.jumpTimer = Add<Image>("Fill", run.JumpImg.transform);
        run.DobCoinImg = Make("DoubleCoinsTimer", hud.transform);
        run.doubleCoinsTimer = Add<Image>("Fill", run.DobCoinImg.transform);
        run.ShieldImg = Make("ShieldTimer", hud.transform);
        run.shieldTimer = Add<Image>("Fill", run.ShieldImg.transform);
        scores.starBar = Make("StarBar", hud.transform);
        scores.starFiller = Add<Image>("Filler", scores.starBar.transform);
        scores.starBarStars = new[] { Make("StarLost1", scores.starBar.transform), Make("StarLost2", scores.starBar.transform) };
        scores.CollectedBG = Make("CollectedBanner", hud.transform);
        scores.Collected = Label("Collected", scores.CollectedBG);
        // No script opens the pause panel, so its objectives stand open on the game's canvas.
        GameObject objectives = Make("Objectives", hud.transform);
        levelUp.ObTp1 = Label("Objective1", objectives);
        // Tick boxes and ticks start hidden, so Show lists only the objective labels until a
        // script shows them.
        levelUp.TickB = Make("TickBox1", objectives.transform, false);
        levelUp.Tick = Make("Tick", levelUp.TickB.transform, false);
        levelUp.ObTp2 = Label("Objective2", objectives);
        levelUp.TickB1 = Make("TickBox2", objectives.transform, false);
        levelUp.Tick1 = Make("Tick", levelUp.TickB1.transform, false);
        levelUp.ObTp3 = Label("Objective3", objectives);
        levelUp.TickB2 = Make("TickBox3", objectives.transform, false);
        levelUp.Tick2 = Make("Tick", levelUp.TickB2.transform, false);
        levelUp.ObTp4 = Label("Objective4", objectives);
        levelUp.TickB3 = Make("TickBox4", objectives.transform, false);
        levelUp.Tick3 = Make("Tick", levelUp.TickB3.transform, false);

        // Both pause panels start inactive and are left out of Show until opened.
        GameObject pause = Make("PausePanel", canvas, false);
        texts.PausedText = Label("Title", pause);
        texts.ResumeButtonText = Label("ResumeButton", pause);
        texts.HomeButtonText = Label("HomeButton", pause);
        GameObject stagePause = Make("StagePausePanel", canvas, false);
        texts.PausedStageText = Label("Title", stagePause);
        texts.ObjectiveButtonStageText = Label("ObjectivesButton", stagePause);
        texts.ResumeButtonStageText = Label("ResumeButton", stagePause);
        texts.HomeButtonStageText = Label("HomeButton", stagePause);

        // The save-me panel and the game-over panels are made active here, like the other panels
        // without a false flag.
        run.saveMe = Make("SaveMePanel", canvas);
        texts.SaveMeText = Label("SaveMeButton", run.saveMe);
        run.gemsLeft = Label("GemsLeft", run.saveMe);
        run.gemsCost = Label("GemsCost", run.saveMe);
        run.extraLifeButton = Make("ExtraLifeButton", run.saveMe.transform);
        run.extraLifeText = Label("Count", run.extraLifeButton);
        texts.SkipButtonText = Label("SkipButton", run.saveMe);

        run.can = Make("GameOverPanel", canvas);
        texts.GameOverText = Label("Title", run.can);
        run.score = Label("Score", run.can);
        run.bestScore = Label("BestScore", run.can);
        run.coinText = Label("Coins", run.can);
        run.gemText = Label("Gems", run.can);
        run.canStage = Make("StageGameOverPanel", canvas);
        texts.GameOverStageText = Label("Title", run.canStage);
        run.scoreStage = Label("Score", run.canStage);
        run.coinTextStage = Label("Coins", run.canStage);
        run.gemTextStage = Label("Gems", run.canStage);
        run.gameComplete = Make("LevelCompletePanel", canvas);
        texts.GameCompleteText = Label("Title", run.gameComplete);
        run.winScore = Label("Score", run.gameComplete);
        run.winBestScore = Label("BestScore", run.gameComplete);
        levelUp.ObT1 = Label("Result1", run.gameComplete);
        levelUp.ObT2 = Label("Result2", run.gameComplete);
        levelUp.ObT3 = Label("Result3", run.gameComplete);
        levelUp.ObT4 = Label("Result4", run.gameComplete);
        // Three empty stars on the level-complete panel; the star bar on the HUD has two.
        scores.stars = new[] { Make("EmptyStar1", run.gameComplete.transform), Make("EmptyStar2", run.gameComplete.transform), Make("EmptyStar3", run.gameComplete.transform) };
        run.BonusGems = Make("BonusGems", run.gameComplete.transform);
    }

    /// <summary>
    /// Doors get the animator state names "Open" and "Close".
    /// </summary>
    static Doors Door(string name)
    {
        GameObject go = Make(name);
        var door = go.AddComponent<Doors>();
        door.anim = go.AddComponent<Animator>();
        door.open = "Open";
        door.close = "Close";
        return door;
    }

    // A track piece runs from its origin along -x; obstacles go between obSt and obEn.
    static GameObject Piece(string name, RunningC trucksOf)
    {
        // Each piece is 120 units along -x: the ground spans 0 to -120 (centre -60, length 120),
        // obstacles go from -20 to -110, and the End marker sits at -120. The ground is 12 wide in
        // z, covering lanes -3 to 3 with room either side.
        GameObject piece = Make(name, null, false);
        var level = piece.AddComponent<Level>();
        level.maxNoOfObs = 3;
        level.endPointOffset = Make("End", piece.transform, new Vector3(-120, 0, 0)).transform;
        level.obSt = Make("ObstaclesStart", piece.transform, new Vector3(-20, 0, 0)).transform;
        level.obEn = Make("ObstaclesEnd", piece.transform, new Vector3(-110, 0, 0)).transform;
        GameObject ground = Make("Ground", piece.transform, new Vector3(-60, -0.5f, 0));
        ground.tag = "Ground";
        Box(ground, Vector3.zero, new Vector3(120, 1, 12));
        // Pieces start with empty coin and truck arrays; only a non-null trucksOf fills the truck
        // arrays.
        level.JCoins = level.jcRef = new GameObject[0];
        level.trucks = level.trucks2 = new GameObject[0];
        if (trucksOf != null)
        {
            // Trucks wait beside the road and drive across it once the runner crosses their trigger.
            level.trucks = new[] { Truck("Truck1", piece, -12, 8) };
            // Truck2 mirrors Truck1: the opposite side of the road (z 12 against -12) and the
            // opposite sign of speed.
            level.trucks2 = new[] { Truck("Truck2", piece, 12, -8) };
            // The trigger is at x -25 of the piece, 40 units before the trucks at -65. It is 20
            // wide in z, spanning the road, and 4 tall, so a jumping runner still crosses it.
            GameObject trigger = Make("StartTrucks", piece.transform, new Vector3(-25, 1, 0));
            trigger.tag = "StartTrucks";
            Box(trigger, Vector3.zero, new Vector3(1, 4, 20), true);
        }
        return piece;
    }

    static GameObject Truck(string name, GameObject piece, float z, float speed)
    {
        // Trucks are type 3, big and lethal, with a 3x3x6 box.
        GameObject truck = Obstacle(name, 3, true, false, true, new Vector3(0, 1.5f, 0), new Vector3(3, 3, 6));
        truck.transform.parent = piece.transform;
        truck.transform.localPosition = new Vector3(-65, 0, z);
        // The truck is activated after being parented, yet it stays hidden while its piece is
        // inactive, because activeInHierarchy follows the parent.
        truck.SetActive(true);
        truck.AddComponent<Trucks>().speed = speed;
        return truck;
    }

    /// <summary>
    /// underOrUp follows the builders below: 0 for slide under, 1 for jump over, 2 for either, 3
    /// for cars and trucks. Lethal obstacles are tagged "Obstacle" and the others "ObsNonLethal".
    /// Each gets a light Rigidbody that ignores gravity.
    /// </summary>
    static GameObject Obstacle(string name, int underOrUp, bool big, bool lane, bool lethal, Vector3 center, Vector3 size)
    {
        GameObject o = Make(name, null, false);
        o.tag = lethal ? "Obstacle" : "ObsNonLethal";
        var rb = o.AddComponent<Rigidbody>();
        rb.useGravity = false;
        rb.mass = 0.1f;
        Box(o, center, size);
        var type = o.AddComponent<ObsType>();
        type.underOrUp = underOrUp;
        type.bigOrSmall = big;
        type.laneOrNot = lane;
        return o;
    }

    // Slide under it (a whole-road wall when big).
    static GameObject SlideBar(string name, bool big) => Obstacle(name, 0, big, false, true, new Vector3(0, 2.4f, 0), new Vector3(1, 2.2f, big ? 9 : 2.4f));

    // Jump over it.
    static GameObject JumpBlock(string name, bool big) => Obstacle(name, 1, big, false, true, new Vector3(0, 0.6f, 0), new Vector3(1, 1.2f, big ? 9 : 2.4f));

    // Slide under it or jump over it.
    static GameObject Sign(string name) => Obstacle(name, 2, false, false, true, new Vector3(0, 1.75f, 0), new Vector3(1, 0.9f, 2.4f));

    // Knocked aside; it slows the runner and brings the chaser.
    static GameObject Bin(string name) => Obstacle(name, 1, false, false, false, new Vector3(0, 0.5f, 0), new Vector3(1, 1, 1.5f));

    // Drives at the runner once near.
    static GameObject Car(string name, bool lane, float speed)
    {
        // The box is 4 long in x and 2.4 wide in z, narrower than a 3-unit lane.
        // Traffic.startMovingDist is 60.
        GameObject car = Obstacle(name, 3, false, lane, true, new Vector3(0, 1, 0), new Vector3(4, 2, 2.4f));
        var traffic = car.AddComponent<Traffic>();
        traffic.speed = speed;
        traffic.startMovingDist = 60;
        return car;
    }

    /// <summary>
    /// Sets a world position on the ground; z = Lane puts the object in the right lane by LaneOf,
    /// and -Lane in the left.
    /// </summary>
    static GameObject At(GameObject go, float x, float z)
    {
        go.transform.position = new Vector3(x, 0, z);
        return go;
    }

    static GameObject CoinLine(string name, bool jump, Material bronze, Material silver, Material gold)
    {
        GameObject line = Make(name, null, false);
        var coins = line.AddComponent<CoinsPrefabScript>();
        coins.childCoins = new List<GameObject>();
        coins.bronzet = bronze;
        coins.silvert = silver;
        coins.goldt = gold;
        float[] arc = { 1, 2.5f, 3.2f, 2.5f, 1 };
        for (int i = 0; i < 5; i++)
        {
            // Coins sit at local x 4, 2, 0, -2 and -4. Jump lines follow the arc, so i = 2 gives x
            // 0 and y 3.2. Slide lines stay flat at 0.5.
            GameObject coin = Make("Coin" + (i + 1), line.transform, new Vector3(4 - 2 * i, jump ? arc[i] : 0.5f, 0));
            coin.AddComponent<MeshRenderer>().material = bronze;
            coin.AddComponent<Animator>();
            Box(coin, Vector3.zero, Vector3.one, true);
            coin.AddComponent<Coins>();
            coins.childCoins.Add(coin);
        }
        // Across the whole road, so that every line ends when the runner passes it.
        GameObject end = Make("CoinsEnd", line.transform, new Vector3(-7, 1, 0));
        end.tag = "CoinsEnd";
        // The end marker is at local x -7, past the last coin at -4, and 20 wide in z.
        Box(end, Vector3.zero, new Vector3(0.5f, 4, 20), true);
        return line;
    }

    /// <summary>
    /// Power-ups are hidden until placed and carry the type number given in gc.powers.
    /// </summary>
    static GameObject PowerUp(string name, int type)
    {
        GameObject p = Make(name, null, false);
        Box(p, Vector3.zero, new Vector3(1.5f, 1.5f, 1.5f), true);
        p.AddComponent<PowerUps>().powerType = type;
        return p;
    }
}
