// The two scenes that Unity would load from the project's scene files, built in code, one function
// each: every object and inspector field that a job reads, under the plain names that the README lists.
// Prefabs are objects kept out of the scene.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Host loads "Main" by the name given here, and "load Gameplay" reaches the second builder.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Main", Main);
        Engine.AddScene("Gameplay", Gameplay);
    }

    /// <summary>
    /// The parent is set before SetActive, so an inactive parent hides an active child; many panels
    /// and dialogs below start with active false.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Gives the objects held in spawn fields: meatToSpawn, trapToSpawn, cameraToSpawn,
    /// FenceAnimated and gunPrefab.
    /// </summary>
    static GameObject Prefab(string name)
    {
        GameObject go = new GameObject(name);
        Engine.Prefab(go);
        return go;
    }

    /// <summary>
    /// The Text sits on a new object of its own, so its name is what Host's show and Find take, and
    /// its text starts empty unless one is given.
    /// </summary>
    static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        Text label = Make(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Numbering starts at 1: Many("Game", 3) makes Game1, Game2 and Game3.
    /// </summary>
    static GameObject[] Many(string name, int count, GameObject parent = null, bool active = true) =>
        Enumerable.Range(1, count).Select(i => Make(name + i, parent, active)).ToArray();

    // an inspector field that the script keeps private ([SerializeField])
    static void Field(object target, string name, object value) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);

    /// <summary>
    /// Only the name is set, which is enough for a field that holds a clip.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void Main()
    {
        // Gameplay makes a second AddsManager of its own.
        Make("AddsManager").AddComponent<AddsManager>();
        GameObject moreGame = Make("MoreGame");
        moreGame.AddComponent<UnityDataConnector>().url = "data/moregames.json";
        moreGame.AddComponent<MoreGame>();

        GameObject canvas = Make("MainCanvas");
        CanvasGroup canvasGroup = canvas.AddComponent<CanvasGroup>();
        MainUIController menu = canvas.AddComponent<MainUIController>();
        menu.mainCanvas = canvasGroup;
        // MainMenu is the only panel active at start. WeaponPanel and LevelPanel sit inactive
        // under the canvas, while Loading and the three dialogs are inactive root objects.
        menu.mainMenu = Make("MainMenu", canvas);
        menu.gunSelection = Make("WeaponPanel", canvas, false);
        menu.levelsSelection = Make("LevelPanel", canvas, false);
        menu.loading = Make("Loading", null, false);
        menu.quitDialog = Make("QuitDialog", null, false);
        menu.rateUsDialog = Make("RateUsDialog", null, false);
        menu.moreGamesDialog = Make("MoreGamesDialog", null, false);

        // The bar and counter are children of the inactive Loading object, so they stay hidden
        // with it.
        Loading loading = menu.loading.AddComponent<Loading>();
        loading.loadingBar = Make("LoadingBar", menu.loading).AddComponent<Image>();
        loading.LoadingCounter = Label("LoadingCounter", menu.loading);

        menu.quitDialog.AddComponent<QuitGame_Manager>().Games = Many("Game", 3, menu.quitDialog);
        Make("FirstRunPanel").AddComponent<LoadingGame_Manager>();

        WeaponSelection shop = menu.gunSelection.AddComponent<WeaponSelection>();
        menu.gunSelection.AddComponent<AudioSource>();
        shop.clicksound = Clip("Click");
        shop.mainCanvas = canvasGroup;
        shop.totalCash = Label("CashText", menu.gunSelection);
        shop.gunBuyPopUp = Make("BuyPopup", null, false);
        shop.notEnoughCash = Make("NotEnoughCashPopup", null, false);
        // Prices line up with gunID by index: Gun0 costs 3000, Gun1 is free and Gun2 costs 20000.
        int[] prices = { 3000, 0, 20000 };
        shop.guns = new GameObject[prices.Length];
        for (int i = 0; i < prices.Length; i++)
        {
            // Each gun starts inactive. Its Buy, Play and Price children are active themselves but
            // stay hidden while the gun is.
            GameObject gun = shop.guns[i] = Make("Gun" + i, menu.gunSelection, false);
            WeaponStatus status = gun.AddComponent<WeaponStatus>();
            status.gunID = i;
            status.gunPrice = prices[i];
            status.buyBtn = Make("Gun" + i + "Buy", gun);
            status.playBtn = Make("Gun" + i + "Play", gun);
            status.pricePanel = Make("Gun" + i + "Price", gun);
        }

        for (int i = 0; i < 2; i++)
        {
            // The name counts from 1 while levelNo counts from 0: Level1 has levelNo 0 and Level2
            // has levelNo 1.
            string name = "Level" + (i + 1);
            GameObject button = Make(name, menu.levelsSelection);
            button.AddComponent<Button>();
            LevelSelection level = button.AddComponent<LevelSelection>();
            level.levelNo = i;
            level.levelTxt = Label(name + "Number", button);
            // The lock and the star panel start hidden; Level1Star1 to Level1Star3 hang under
            // Level1Stars.
            level.levelLock = Make(name + "Lock", button, false);
            level.starPanel = Make(name + "Stars", button, false);
            level.star = Many(name + "Star", 3, level.starPanel);
            level.levelTimeText = Label(name + "Time", button);
        }

        // UI effects
        Make("SpinIcon").AddComponent<SimpleRotate>();
        SimpleScale pulse = Make("PulseIcon").AddComponent<SimpleScale>();
        pulse.finalSize = new Vector3(1.2f, 1.2f, 1f);
        pulse.time = 1f;
        Make("FadePanel").AddComponent<Image>().gameObject.AddComponent<SimpleFade>();
        SimpleMove slide = Make("SlideButton").AddComponent<SimpleMove>();
        slide.finalPosition = new Vector3(0, 100, 0);
        slide.time = 1f;
        Label("StoryText", null, "Find wood, build a hut.").gameObject.AddComponent<TyperWriter>().textTimer = 0.1f;
    }

    static void Gameplay()
    {
        Make("AddsManager").AddComponent<AddsManager>();
        GameObject introCamera = Make("IntroCamera");
        introCamera.AddComponent<StartCamScript>();

        // the player, its camera, weapons and gadgets
        GameObject player = Make("Player");
        player.tag = "Player";
        FPSRigidBodyWalker walker = player.AddComponent<FPSRigidBodyWalker>();
        // The capsule goes on the player itself, next to the walker, and the Rigidbody follows on
        // the same object.
        walker.capsule = player.AddComponent<CapsuleCollider>();
        player.AddComponent<Rigidbody>();
        FPSPlayer fps = player.AddComponent<FPSPlayer>();
        fps.FPSWalkerComponent = walker;
        // MainCamera, Weapons, Gun's parent and DropPoint are all children of Player.
        GameObject mainCamera = Make("MainCamera", player);
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CameraControl>().playerObj = player;
        GameObject weaponsObject = Make("Weapons", player);
        PlayerWeapons weapons = weaponsObject.AddComponent<PlayerWeapons>();
        weapons.CurrentWeaponBehaviorComponent = Make("Gun", weaponsObject).AddComponent<WeaponBehavior>();
        weapons.CurrentWeaponBehaviorComponent.bulletsLeft = 12;
        weapons.CurrentWeaponBehaviorComponent.ammo = 36;
        // A single DropPoint serves as the spawn position for both DropMeat and DropTrap.
        Transform dropPoint = Make("DropPoint", player).transform;
        DropMeat dropMeat = player.AddComponent<DropMeat>();
        dropMeat.spawnPosition = dropPoint;
        // The dropped meat and trap prefabs carry the same pickup components as the Meat and Trap
        // objects placed further down.
        dropMeat.meatToSpawn = Prefab("DroppedMeat");
        dropMeat.meatToSpawn.AddComponent<PickupMeat>();
        DropTrap dropTrap = player.AddComponent<DropTrap>();
        dropTrap.spawnPosition = dropPoint;
        dropTrap.trapToSpawn = Prefab("DroppedTrap");
        dropTrap.trapToSpawn.AddComponent<pickupTrap>();

        GameObject hud = Make("UI");
        CameraDrop cameraDrop = player.AddComponent<CameraDrop>();
        cameraDrop.cameraToSpawn = Prefab("PlacedCamera");
        // weaponController gets the Weapons object itself, not its PlayerWeapons component.
        Field(cameraDrop, "weaponController", weaponsObject);
        // These CameraDrop fields are private, so Field sets them by name. Each string must match
        // a field of CameraDrop exactly, or GetField returns null and the call throws.
        // ShootModeButton and PlaceCameraButton start inactive; the others start active.
        foreach ((string field, string name, bool active) in new[] {
            ("buttonEnablleCameraControl", "CameraModeButton", true), ("buttonEnablleShootControl", "ShootModeButton", false),
            ("buttonZoom", "ZoomButton", true), ("buttonReload", "ReloadButton", true), ("buttonSwitchWeapon", "SwitchWeaponButton", true),
            ("buttonPlaceCamera", "PlaceCameraButton", false), ("buttonShoot1", "ShootButton1", true), ("buttonShoot2", "ShootButton2", true) })
            Field(cameraDrop, field, Make(name, hud, active));
        GameObject marker = Make("CameraMarker", null, false);
        marker.AddComponent<ParticleSystem>().startColor = Color.red;    // not over the terrain
        CameraPositionIndicator indicator = marker.AddComponent<CameraPositionIndicator>();
        // This must follow the loop above, which made PlaceCameraButton. The Button added here
        // starts not interactable, so Host refuses "Player placeCamera" until the button is both
        // active and interactable.
        indicator.placeCamera = GameObject.Find("PlaceCameraButton").AddComponent<Button>();
        indicator.placeCamera.interactable = false;
        Field(cameraDrop, "cameraDropPosition", marker);
        Make("Scene_03_Terrain").AddComponent<BoxCollider>();

        // Four each of CameraPickup, Meat and Trap share their names, so a command that names one
        // of them reaches only one object.
        for (int i = 0; i < 4; i++)
        {
            Make("CameraPickup").AddComponent<CameraPickup>().fullSound = Clip("Full");
            Make("Meat").AddComponent<PickupMeat>();
            Make("Trap").AddComponent<pickupTrap>();
        }

        // levels, waves and enemies
        GameObject[] waves = Many("Wave", 2);
        AI[] enemies = Many("Enemy", 3).Select(e => e.AddComponent<AI>()).ToArray();
        enemies[0].transform.parent = enemies[1].transform.parent = waves[0].transform;
        enemies[2].transform.parent = waves[1].transform;
        Level.Wave[] levelWaves = {
            new Level.Wave { waveParent = waves[0], levelsEnemy = 2, levelsFriendly = 1 },
            new Level.Wave { waveParent = waves[1], levelsEnemy = 1 } };
        WaveController waveController = Make("WaveController").AddComponent<WaveController>();
        // WaveController lists all three enemies; its private player field gets the FPSPlayer
        // component.
        waveController.enemy = enemies.ToList();
        Field(waveController, "player", fps);
        Make("HideSpot").AddComponent<InvisiblePlayer>();

        GameObject freeTime = Make("FreeTimeLevel", null, false);
        LevelFreeTime level1 = freeTime.AddComponent<LevelFreeTime>();
        level1.timeFor3Star = 60;
        level1.timeFor2Star = 120;
        level1.LevelStartMessage = "Build a hut, light a fire and fence the camp.";
        GameObject timeTrial = Make("TimeTrialLevel", null, false);
        LevelTimeTrial level2 = timeTrial.AddComponent<LevelTimeTrial>();
        level2.levelsTime = 90;
        level2.timeFor3Star = 60;
        level2.timeFor2Star = 30;
        level2.LevelStartMessage = "Clear the island before the clock runs out.";
        // Both levels share the one levelsWave array, so a change to an element through one level
        // shows in the other.
        foreach (Level level in new Level[] { level1, level2 })
        {
            level.levelsWave = levelWaves;
            level.headShotCount = 1;
            level.cashFor1Star = 500;
            // level.name is the object's name, so the start points are FreeTimeLevelStart and
            // TimeTrialLevelStart, both placed at (10, 0, 5).
            level.playerStartPosition = Make(level.name + "Start").transform;
            level.playerStartPosition.position = new Vector3(10, 0, 5);
        }

        LevelsController levels = Make("LevelsController").AddComponent<LevelsController>();
        levels.enviroment = Make("Environment", null, false);
        // freeTime is entry 0 and timeTrial is entry 1.
        levels.levels = new[] { freeTime, timeTrial };
        levels.player = weapons;
        levels.ourPlayer = player;
        // BigFoot is the Yeti object, whose CharacterDamage starts at 1000 hit points.
        // HealthOfYeti reads it through Obj and holds YetiHealthBar's Image inside the hidden
        // YetiHealthPanel.
        levels.BigFoot = Make("Yeti");
        CharacterDamage yetiDamage = levels.BigFoot.AddComponent<CharacterDamage>();
        yetiDamage.hitPoints = 1000f;
        HealthOfYeti yetiHealth = Make("YetiHealth").AddComponent<HealthOfYeti>();
        yetiHealth.Player = player.transform;
        yetiHealth.Obj = yetiDamage;
        yetiHealth.HealthPanel = Make("YetiHealthPanel", null, false);
        yetiHealth.YetiHealth = Make("YetiHealthBar", yetiHealth.HealthPanel).AddComponent<Image>();

        // the HUD and its dialogs
        UIController ui = levels._UIController = hud.AddComponent<UIController>();
        // The UIController is stored on LevelsController and _levelController points back, so each
        // can reach the other.
        ui._levelController = levels;
        ui.player = fps;
        ui.playerWeapon = weapons;
        // The enemy health bars get an empty array rather than null.
        ui.EnemyHeathBar = new GameObject[0];
        ui.pickupButton = Make("PickupButton", hud);
        ui.pauseDialog = Make("PauseDialog", null, false);
        ui.ObjectivesPanel = Make("ObjectivesPanel", null, false);
        ui.loading = Make("Loading", null, false);
        ui.playerHealth = Make("HealthBar", hud).AddComponent<Image>();
        ui.ammoText = Label("AmmoText", hud);
        ui.hudWaveText = Label("WaveText", hud);
        ui.hudHeadshotText = Label("HeadshotText", hud);
        ui.hudEnemyText = Label("EnemyText", hud);
        ui.hudTimeText = Label("TimeText", hud);
        ui.hudLevelStar = Many("HudStar", 3, hud);
        ui.cameraText = Label("CameraCount", hud);
        ui.meatText = Label("MeatCount", hud);
        ui.trapText = Label("TrapCount", hud);
        // StartDialog is the only dialog active at start. The pause, objectives, loading, game
        // over and level complete dialogs are inactive root objects.
        ui.levelsStartDialog = Make("StartDialog");
        ui.startLevelText = Label("StartMessage", ui.levelsStartDialog);
        ui.gameOverDialog = Make("GameOverDialog", null, false);
        ui.gameOverMessage = Label("GameOverMessage", ui.gameOverDialog);
        ui.levelCompleteDialog = Make("LevelCompleteDialog", null, false);
        // The reward labels and CompleteStar1 to CompleteStar3 are children of the inactive
        // LevelCompleteDialog.
        ui.CashText = Label("RewardCash", ui.levelCompleteDialog);
        ui.headshotText = Label("RewardHeadshots", ui.levelCompleteDialog);
        ui.usedTimeText = Label("RewardTime", ui.levelCompleteDialog);
        ui.playerLevelStar = Many("CompleteStar", 3, ui.levelCompleteDialog);
        GameObject drowning = Make("DeathAnim", null, false);
        drowning.AddComponent<DeadAnimScript>();
        Make("Drowning").AddComponent<DrawonedDead>().DeathAnimObj = drowning;
        Make("RaftAnim").AddComponent<GameCompleteScript>();

        // lights and sound
        Material sky = new Material { name = "Sky" };
        // The skybox and EnvSkyBoxMaterial are the same Material object, so a tint set through one
        // is seen through the other.
        sky.SetColor("_Tint", new Color(0.5f, 0.5f, 0.5f));
        RenderSettings.skybox = sky;
        LightsPerLevel lights = Make("Lights").AddComponent<LightsPerLevel>();
        lights.LightInEnv = Make("Sun").AddComponent<Light>();
        lights.EnvSkyBoxMaterial = sky;
        lights.sliderofbrightness = Make("BrightnessSlider", hud);
        lights.sliderofbrightness.AddComponent<Slider>();
        // The presets are named Day and Night, and GameStateManager looks them up by exactly these
        // names.
        lights._colors = new[] {
            new LightsPerLevel.Colors { ColorName = "Day", DirectionalLightColor = new Color(1f, 0.95f, 0.8f), SkyColor = new Color(0.5f, 0.7f, 1f),
                AmbiantColor = new Color(0.6f, 0.6f, 0.6f), GroundColor = new Color(0.4f, 0.35f, 0.3f), Directional_light_Enabler = true, skyboxer = new Color(0.5f, 0.5f, 0.5f) },
            new LightsPerLevel.Colors { ColorName = "Night", DirectionalLightColor = new Color(0.2f, 0.2f, 0.4f), SkyColor = new Color(0.05f, 0.05f, 0.2f),
                AmbiantColor = new Color(0.1f, 0.1f, 0.15f), GroundColor = new Color(0.05f, 0.05f, 0.05f), Directional_light_Enabler = false, skyboxer = new Color(0.1f, 0.1f, 0.2f) } };
        soundManager sound = Make("SoundManager").AddComponent<soundManager>();
        sound.DaySound = Make("DaySound");
        // The night sound starts off, and the sea renderer starts with the SeaDay material.
        sound.NightSound = Make("NightSound", null, false);
        sound.dayMaterial = new Material { name = "SeaDay" };
        sound.NighMaterial = new Material { name = "SeaNight" };
        sound.Sea = Make("Sea");
        sound.Sea.AddComponent<MeshRenderer>().material = sound.dayMaterial;

        // the build stages: pickups, pointers, hands, hold-to-build objects, what each stage shows
        GameStateManager state = Make("GameManager").AddComponent<GameStateManager>();
        state.StartCam = introCamera;
        state.Player = player;
        // PickUpGunText is a hidden HUD label whose text is set in advance.
        state.PickUpGunText = Label("PickUpGunText", hud, "Pick up a gun first", false);
        // Makes one InteractPickup object per item, all with the same name within a kind: 5
        // planks, 38 fence planks (two for each of the 19 fence parts below), and so on.
        foreach ((string name, InteractPickup.ItemType type, int count) in new[] {
            ("Plank", InteractPickup.ItemType.HutPlanks, 5), ("Grass", InteractPickup.ItemType.HutGrass, 5), ("Leaf", InteractPickup.ItemType.FireLeaves, 4),
            ("FencePlank", InteractPickup.ItemType.FencePlank, 38), ("Apple", InteractPickup.ItemType.Apple, 10), ("RaftPlank", InteractPickup.ItemType.RaftPlank, 6),
            ("Cloth", InteractPickup.ItemType.RaftCloth, 4), ("Rope", InteractPickup.ItemType.RaftRope, 8), ("Bottle", InteractPickup.ItemType.WaterBollte, 2),
            ("Coconut", InteractPickup.ItemType.Coconut, 3), ("Chicken", InteractPickup.ItemType.Chicken, 3), ("BridgePlank", InteractPickup.ItemType.BridgePlank, 5) })
            for (int i = 0; i < count; i++) Item(name, type);
        state.CurrentPlanks = Label("PlanksText", hud);
        state.CurrentGrass = Label("GrassText", hud);
        state.CurrentFireGrass = Label("LeavesText", hud);
        state.CurrentPlanksForFence = Label("FencePlanksText", hud);
        state.CurrentAppleForRaft = Label("AppleText", hud);
        state.CurrentPlanksForRaft = Label("RaftPlanksText", hud);
        state.CurrentClothForRaft = Label("ClothText", hud);
        state.CurrentRopeForRaft = Label("RopeText", hud);
        state.CurrentBottleForRaft = Label("BottleText", hud);
        state.CurrentCoconutForRaft = Label("CoconutText", hud);
        state.CurrentChickenForRaft = Label("ChickenText", hud);

        // One wood Material is used for every pointer, and HintScript pairs it with WoodOutlined
        // at index 0.
        Material wood = new Material { name = "Wood" };
        state.OldHand = Make("OldHand", hud);
        // OldHand is a plain object; the three new hands are hidden objects with a Button and an
        // InteractPickup.
        state.NewHand = Hand("NewHand", hud);
        state.NewHandFence = Hand("NewHandFence", hud);
        state.NewHandRaft = Hand("NewHandRaft", hud);
        // Each pointer is an inactive InteractPickup with a MeshRenderer. Its trigger child stays
        // hidden until GameStateManager activates the pointer, as HutItemsComplete does.
        state.HutPointerObject = Pointer("HutPointer", InteractPickup.ItemType.hutPointer, wood).gameObject;
        Make("HutTrigger", state.HutPointerObject).AddComponent<newHandActieHut>();
        state.HutObject = Make("Hut", null, false);
        state.FirePointerObject = Pointer("FirePointer", InteractPickup.ItemType.FirePointer, wood).gameObject;
        state.FireObject = Make("Fire", null, false);
        // This makes 19 fence parts and 19 pointers, all named FencePointer.
        // GameStateManager.PartOfFence shows pointer _currentFencePlanks / 2 - 1, so 2 planks show
        // the first and 38 the last.
        state.FenceParts = Many("FencePart", 19, null, false);
        state.AllPartsOfFencePointer = new GameObject[19];
        for (int i = 0; i < 19; i++)
        {
            state.AllPartsOfFencePointer[i] = Pointer("FencePointer", InteractPickup.ItemType.FencePointer, wood).gameObject;
            Make("FenceTrigger", state.AllPartsOfFencePointer[i]).AddComponent<newHandActieFence>();
        }
        state.RaftPointerObject = Pointer("RaftPointer", InteractPickup.ItemType.RaftPointer, wood).gameObject;
        Make("RaftTrigger", state.RaftPointerObject).AddComponent<NewHandActieRaft>();
        state.RaftObject = Make("Raft", null, false);
        state.BridgePointerObject = Pointer("BridgePointer", InteractPickup.ItemType.bridgePointer, wood).gameObject;
        state.BridgeObject = Make("NewBridge", null, false);

        // Each build gets a hidden loading object with a filler Image child, plus an enable-items
        // script that holds the hand to disable and the loading object itself.
        state.Loading = Make("HutLoading", hud, false);
        state.Filler = Make("HutFiller", state.Loading);
        state.Filler.AddComponent<Image>();
        state.HutAnimation = Make("HutAnimation", null, false);
        EnableItems hutBuilt = state.Loading.AddComponent<EnableItems>();
        hutBuilt.handToDisable = state.NewHand;
        hutBuilt.loading = state.Loading;
        state.LoadingFence = Make("FenceLoading", hud, false);
        state.FillerFence = Make("FenceFiller", state.LoadingFence);
        state.FillerFence.AddComponent<Image>();
        // FenceAnimation is a prefab, while the hut and raft animations are scene objects that
        // start inactive.
        state.FenceAnimated = Prefab("FenceAnimation");
        FenceEnableITem fenceBuilt = state.LoadingFence.AddComponent<FenceEnableITem>();
        fenceBuilt.handToDisable = state.NewHandFence;
        fenceBuilt.loading = state.LoadingFence;
        state.LoadingRaft = Make("RaftLoading", hud, false);
        state.FillerRaft = Make("RaftFiller", state.LoadingRaft);
        state.FillerRaft.AddComponent<Image>();
        state.RaftAnimated = Make("RaftAnimated", null, false);
        state.RaftPartbyPart = Make("RaftPartByPart", null, false);
        RaftEnableItem raftBuilt = state.LoadingRaft.AddComponent<RaftEnableItem>();
        raftBuilt.handToDisable = state.NewHandRaft;
        raftBuilt.loading = state.LoadingRaft;

        // Each window is a hidden child of the HUD and is held by its trigger's script.
        Make("BridgeTrigger").AddComponent<Bridge>().CantCrossBridge = Make("CantCrossWindow", hud, false);
        Make("CrossBridgeTrigger").AddComponent<CrossBridge>().findPlanks = Make("FindPlanksWindow", hud, false);
        Make("AxeTrigger").AddComponent<findAxe>().axefind = Make("FindAxeWindow", hud, false);
        GameObject doorAnim = Make("DoorAnim");
        // The door's Animator starts disabled.
        doorAnim.AddComponent<Animator>().enabled = false;
        Make("Door").AddComponent<DoorOfFence>().DoorAnim = doorAnim;
        // The fence door item has removeOnUse set to false; every other item keeps the default.
        Item("FenceDoor", InteractPickup.ItemType.fenceDoor).removeOnUse = false;

        HintScript hints = Make("Hints", hud).AddComponent<HintScript>();
        hints.hintBtn = Make("HintButton", hud);
        hints.InAppDialog = Make("InAppDialog", null, false);
        hints.HintsText = Label("HintsText", hud);
        hints.allOrignalMaterial = new[] { wood };
        hints.allOutlinedMaterial = new[] { new Material { name = "WoodOutlined" } };
        // Builds four tasks, each with one object, material index 0 and a hidden hint arrow at the
        // root; the fence task points only at the first fence pointer.
        hints.GameTasks = new[] { ("Hut", state.HutPointerObject), ("Fire", state.FirePointerObject), ("Fence", state.AllPartsOfFencePointer[0]), ("Raft", state.RaftPointerObject) }
            .Select(task => new HintScript.Task { TaskName = task.Item1, Objects = new[] { task.Item2 }, MaterialIndex = new[] { 0 },
                ParticleObject = new[] { Make(task.Item1 + "HintArrow", null, false) } }).ToArray();

        // world triggers
        GameObject spawner = Make("GunSpawner");
        spawner.AddComponent<WeaponSpawn>().gunPrefab = Prefab("GunPickup");
        Make("WaterSplashTrigger").AddComponent<WaterSplashScript>().splash = Make("Splash", null, false);
        Make("BoxTrigger").AddComponent<newboxAppear>().NewBox = Make("NewBox", null, false);
        GameObject hangingBox = Make("HangingBox");
        hangingBox.tag = "HangingBox";
        hangingBox.AddComponent<BoxCollider>();
        GameObject edge = Make("EdgeClimb");
        edge.AddComponent<EdgeClimbTrigger>();
        // EdgeClimb gets its BoxCollider here, and EdgeClimbReset holds that collider; while it is
        // disabled, Host refuses trigger messages to EdgeClimb.
        Make("EdgeClimbReset").AddComponent<EdgeClimbTriggerActivate>().triggerToActivate = edge.AddComponent<BoxCollider>();
        GameObject apple = Make("FallingApple");
        apple.AddComponent<Rigidbody>().useGravity = false;
        apple.AddComponent<AudioSource>();
        apple.AddComponent<AppleFall>();
        HelicoptorFire heli = Make("HeliFire").AddComponent<HelicoptorFire>();
        heli.Fire = Make("HeliFireEffect", null, false);
        ParticleSystem[] particles = Many("HeliFireParticles", 5, heli.Fire).Select(p => p.AddComponent<ParticleSystem>()).ToArray();
        (heli.fire, heli.smoke, heli.fire1, heli.smoke1, heli.smoke2) = (particles[0], particles[1], particles[2], particles[3], particles[4]);
        GameObject fader = Make("Fader");
        fader.AddComponent<Animator>();
        fader.AddComponent<Fader>();
        UnityDataConnector connector = Make("DataConnector").AddComponent<UnityDataConnector>();
        connector.savePath = "bounces.csv";
        Make("BounceBall").AddComponent<BounceCounter>().conn = connector;
    }

    static InteractPickup Item(string name, InteractPickup.ItemType type, bool active = true)
    {
        // Items are active by default; Pointer passes false.
        InteractPickup item = Make(name, null, active).AddComponent<InteractPickup>();
        item._itemType = type;
        return item;
    }

    static InteractPickup Pointer(string name, InteractPickup.ItemType type, Material material)
    {
        InteractPickup pointer = Item(name, type, false);
        pointer.gameObject.AddComponent<MeshRenderer>().material = material;
        return pointer;
    }

    // a hold-to-build button: its press and release handlers are InteractPickup's
    static GameObject Hand(string name, GameObject hud)
    {
        // Starts hidden, like every hand made here.
        GameObject hand = Make(name, hud, false);
        hand.AddComponent<Button>();
        hand.AddComponent<InteractPickup>();
        return hand;
    }
}
