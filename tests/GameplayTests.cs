/*
 * Drives the Gameplay scene through the Play helpers and checks level flow, objectives, pickups,
 * world triggers and HUD by object names and displayed texts. Each test loads a scene, then runs
 * string steps that name an object and a method with an optional argument, or a wait, set or load
 * action. It then asserts on active objects, texts, static controller fields and saved prefs.
 * Timers are checked by waiting just short of a deadline and just past it, so the wait values
 * bracket each one.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Play
{
    /// <summary>
    /// Finds a lighting preset by its ColorName and returns its sky colour as text, so the tests
    /// compare ambient colours by their printed form; First throws if no preset has that name.
    /// </summary>
    static string Color(string preset) => LightsPerLevel.instanceOfLight._colors.First(c => c.ColorName == preset).SkyColor.ToString();

    [Fact]
    public void LevelStartSetsUpTheLevelClockAndHud()
    {
        Load("Gameplay");
        // Level 0 starts with the player at (10, 0, 5), wave 1 of two enemies, ammo at 12/36, one
        // headshot wanted and a full health bar.
        Assert.Equal("Build a hut, light a fire and fence the camp.", Text("StartMessage"));
        Assert.Equal(new Vector3(10, 0, 5), Find("Player").transform.position);
        Assert.True(Active("Wave1") && !Active("Wave2"));
        Assert.Equal("1", Text("WaveText"));
        Assert.Equal("2", Text("EnemyText"));
        Assert.Equal("12/36", Text("AmmoText"));
        Assert.Equal("1", Text("HeadshotText"));
        Assert.Equal(1f, Get<Image>("HealthBar").fillAmount);
        // Closing the start dialog starts the clock; after 3 s it reads 4 and all three HUD stars
        // still show.
        Do("UI OnCLickLevelStart", "wait 3");
        Assert.False(Active("StartDialog"));
        Assert.Equal("4", Text("TimeText"));
        Assert.True(Active("HudStar3"));
    }

    [Fact]
    public void TimeTrialClockLosesStarsThenRunsOut()
    {
        // Level 1 is the time trial: one star is lost at each 30 s mark, giving 2 stars at 30.5 s
        // and 1 at 60.5 s, and the time-out message appears by 90.5 s.
        Load("Gameplay", level: 1);
        Do("UI OnCLickLevelStart", "wait 30.5");
        Assert.Equal(2, LevelsController.instence.levelsStar);
        Assert.False(Active("HudStar3"));
        Do("wait 30");
        Assert.Equal(1, LevelsController.instence.levelsStar);
        Do("wait 30");
        Assert.Equal("You Need To Be More Fast", Text("GameOverMessage"));
        // On a fresh level 1 with stars forced to 0, the game ends within 1.1 s with the message
        // for hitting a friendly instead of the time-out one.
        Load("Gameplay", level: 1);
        Do("UI OnCLickLevelStart", "set LevelsController LevelsController.levelsStar 0", "wait 1.1");
        Assert.Equal("Try Not To Hit Freindly", Text("GameOverMessage"));
    }

    [Fact]
    public void PauseObjectivesReplayAndHome()
    {
        Load("Gameplay");
        // Pausing sets timeScale to 0 and unpausing sets it back to 1; the objectives panel opens
        // and closes on its own buttons.
        Do("UI OnCLickPause");
        Assert.True(Active("PauseDialog"));
        Assert.Equal(0f, Time.timeScale);
        Do("UI OnCLickUnPause");
        Assert.False(Active("PauseDialog"));
        Assert.Equal(1f, Time.timeScale);
        Do("UI OnCLickObjective");
        Assert.True(Active("ObjectivesPanel"));
        Do("UI OnCLickUnObjectives");
        Assert.False(Active("ObjectivesPanel"));
        // The HUD is held before replay so the test can see the reload destroy it and show the
        // start dialog again; Home then reaches the main menu.
        GameObject hud = Find("UI");
        Do("UI OnCLickReplay", "wait 0.2");
        Assert.True(hud == null && Active("StartDialog"));
        Do("UI OnCLickHome", "wait 0.2");
        Assert.NotNull(Find("MainCanvas"));
    }

    [Fact]
    public void NextLevelIsLockedUntilOnClickNextLevelUnlocksIt()
    {
        Load("Main");
        // The level 2 lock is checked from the menu, then level 1 is loaded and OnCLickNextLevel
        // moves the saved current level to 1, the time trial.
        Do("MainCanvas OnClickPlay", "MainCanvas OnClickGunSelectionPlay");
        Assert.True(Active("Level2Lock"));
        Do("Level1 loadLevel", "wait 0.2", "UI OnCLickNextLevel", "wait 0.2");
        Assert.Equal(1, PrefsManager.getCurrentLevel());
        Assert.Equal(LevelMode.TimeTrial, LevelsController.instence.currentLevel.mode);
        // Back on the menu, level 2 shows unlocked with a usable button, so the unlock outlives
        // the scene change.
        Do("UI OnCLickHome", "wait 0.2", "MainCanvas OnClickPlay", "MainCanvas OnClickGunSelectionPlay");
        Assert.False(Active("Level2Lock"));
        Assert.True(Get<Button>("Level2").interactable);
    }

    [Fact]
    public void DrowningEndsTheGameAndStopsTime()
    {
        Load("Gameplay");
        // Entering the water after the start plays the death animation, and its FunctionOfDeath
        // call shows the game over dialog with the drowning message.
        Do("UI OnCLickLevelStart", "wait 3", "Drowning OnTriggerEnter Player");
        Assert.True(Active("DeathAnim"));
        Do("DeathAnim FunctionOfDeath");
        Assert.True(Active("GameOverDialog"));
        Assert.Equal("You can't swim and died", Text("GameOverMessage"));
        // Time is stopped 3 s later, so the clock read here is a baseline; after the video
        // callback, 5 s must move it by 5 or 6, the range allowing for a part second.
        Do("wait 3");
        Assert.Equal(0f, Time.timeScale);
        int stopped = int.Parse(Text("TimeText"));
        Do("UI OnVideoComplete", "wait 5");
        Assert.InRange(int.Parse(Text("TimeText")), stopped + 5, stopped + 6);
    }

    [Fact]
    public void WatchVideoResumesOnlyAfterAWatchedAd()
    {
        Load("Gameplay");
        // LevelFaild gives the not-ready message and stops time within 3.6 s.
        Do("UI OnCLickLevelStart", "LevelsController LevelFaild", "wait 3.6");
        Assert.Equal("Next Time Be Ready", Text("GameOverMessage"));
        Assert.Equal(0f, Time.timeScale);
        // Without AdWatched the first tap on watch video changes nothing; after it, the dialog
        // closes, isGameOver clears and the clock runs again over the next 2 s.
        Do("UI OnCLickWatchVideo");
        Assert.True(Active("GameOverDialog"));
        AdWatched();
        Do("UI OnCLickWatchVideo");
        Assert.False(Active("GameOverDialog"));
        Assert.False(LevelsController.isGameOver);
        string clock = Text("TimeText");
        Do("wait 2");
        Assert.NotEqual(clock, Text("TimeText"));
    }

    [Fact]
    public void LevelCompleteAfterTheLastWaveSavesItsResult()
    {
        Load("Gameplay");
        // The first checkIsLevelComplete with no enemies left only moves to wave 2, so the count
        // is emptied again and one headshot set before the second call, which completes the level
        // within the 1.5 s wait.
        Do("UI OnCLickLevelStart", "wait 2",
            "set LevelsController LevelsController.wavesEnemy 0", "LevelsController checkIsLevelComplete",
            "set LevelsController LevelsController.wavesEnemy 0", "set LevelsController LevelsController.levelsHeadshot 1",
            "LevelsController checkIsLevelComplete", "wait 1.5");
        Assert.True(Active("LevelCompleteDialog"));
        Assert.Equal("1", Text("RewardHeadshots"));
        // Level 0 at three stars pays 1650 and the saved total equals it, so the test starts with
        // no cash; stars, completed status and a positive best time are stored too.
        Assert.Equal("1650", Text("RewardCash"));
        Assert.Equal(1650, PrefsManager.getTotalCash());
        Assert.Equal(3, PrefsManager.getLevelsStars(0));
        Assert.Equal(PrefsManager.completed, PrefsManager.getLevelCompleteStatus(0));
        Assert.True(PrefsManager.getLevelBestTime(0) > 0);
        Assert.Equal(PrefsManager.getLevelBestTime(0) + " sec", Text("RewardTime"));
    }

    [Fact]
    public void TimeTrialBestTimeIsTheTimeUsed()
    {
        Load("Gameplay", level: 1);
        // GameGG on the raft animation ends the level; after 10 s of play the saved best time is
        // 10 or 11, the range allowing for rounding.
        Do("UI OnCLickLevelStart", "wait 10", "RaftAnim GameGG");
        int best = PrefsManager.getLevelBestTime(1);
        Assert.InRange(best, 10, 11);
        Assert.Equal(best + " sec", Text("RewardTime"));
        // The reload keeps prefs, so a slower 40 s run is compared with the saved 10 s and leaves
        // it, meaning the lower time is kept.
        Do("load Gameplay", "UI OnCLickLevelStart", "wait 40", "RaftAnim GameGG");
        Assert.Equal(best, PrefsManager.getLevelBestTime(1));
    }

    [Fact]
    public void CheckIsLevelCompleteMovesWavesAndWantsHeadshots()
    {
        Load("Gameplay");
        // With enemies left the call stays on wave 1; an empty wave 1 moves to wave 2, which has
        // one enemy.
        Do("LevelsController checkIsLevelComplete");
        Assert.Equal("1", Text("WaveText"));
        Do("set LevelsController LevelsController.wavesEnemy 0", "LevelsController checkIsLevelComplete");
        Assert.True(Active("Wave2"));
        Assert.Equal("2", Text("WaveText"));
        Assert.Equal("1", Text("EnemyText"));
        // Emptying the last wave without the one headshot it asks for gives the headshot message
        // and leaves the level incomplete.
        Do("set LevelsController LevelsController.wavesEnemy 0", "LevelsController checkIsLevelComplete");
        Assert.Equal("Take 1 Enemy With Headshot", Text("GameOverMessage"));
        Assert.False(LevelsController.isLevelComplete);
    }

    [Fact]
    public void RaftAnimationEndCompletesTheLevel()
    {
        Load("Gameplay");
        // GameGG completes level 0 even with no start or waves played.
        Do("RaftAnim GameGG");
        Assert.True(Active("LevelCompleteDialog"));
        Assert.Equal(PrefsManager.completed, PrefsManager.getLevelCompleteStatus(0));
    }

    [Fact]
    public void HutIsBuiltByHoldingTheNewHand()
    {
        Load("Gameplay");
        // Five planks and four grass leave the pointer hidden; the fifth grass shows it, so the
        // hut needs five of each.
        Pick("Plank", 5);
        Pick("Grass", 4);
        Assert.Equal("5/5", Text("PlanksText"));
        Assert.False(Active("HutPointer"));
        Pick("Grass", 1);
        Assert.True(Active("HutPointer"));
        Do("HutTrigger OnTriggerEnter Player");
        Assert.True(Active("NewHand"));
        Do("NewHand OnPressed");
        Assert.True(Active("HutLoading") && Active("HutAnimation"));
        // The filler is set halfway by hand so the release can be seen to reset it to 0 and hide
        // the loading bar.
        Get<Image>("HutFiller").fillAmount = 0.5f;
        Do("NewHand OnNotPressed");
        Assert.False(Active("HutLoading"));
        Assert.Equal(0f, Get<Image>("HutFiller").fillAmount);
        // Holding again and finishing the loading builds the hut, clears pointer, hand and
        // animation, and saves HutObjectives as 1.
        Do("NewHand OnPressed", "HutLoading ActivateCurrentObjective");
        Assert.True(Active("Hut"));
        Assert.False(Active("HutPointer") || Active("NewHand") || Active("HutAnimation"));
        Assert.Equal(1, PlayerPrefs.GetInt("HutObjectives"));
    }

    [Fact]
    public void PickingTheHutPointerSwapsHandsAndBuildsTheHut()
    {
        Load("Gameplay");
        Pick("Plank", 5);
        Pick("Grass", 5);
        // Picking the pointer directly, with the materials in hand, swaps the old hand for the new
        // one and builds the hut without holding.
        Do("HutPointer PickUpItem Player");
        Assert.False(Active("OldHand"));
        Assert.True(Active("NewHand") && Active("Hut"));
    }

    [Fact]
    public void FireIsLitAndNightFalls()
    {
        Load("Gameplay");
        // Output captures the log, here the message for picking a pointer that is still inactive;
        // four leaves then show the fire pointer.
        Assert.Contains("FirePointer is not active", Output(() => Do("FirePointer PickUpItem Player")));
        Assert.False(Active("Fire"));
        Pick("Leaf", 4);
        Assert.Equal("4/4", Text("LeavesText"));
        Assert.True(Active("FirePointer"));
        // The fire is lit within 1.2 s, saves FireObjectives and turns the scene to night: night
        // sound, night sea material, the Night sky colour and no sun.
        Do("FirePointer PickUpItem Player", "wait 1.2");
        Assert.True(Active("Fire"));
        Assert.Equal(1, PlayerPrefs.GetInt("FireObjectives"));
        Assert.True(Active("NightSound") && !Active("DaySound"));
        Assert.Equal("SeaNight", Get<MeshRenderer>("Sea").material.name);
        Assert.Equal(Color("Night"), RenderSettings.ambientSkyColor.ToString());
        Assert.False(Active("Sun"));
    }

    [Fact]
    public void FenceIsBuiltPartByPartThenDayReturns()
    {
        Load("Gameplay");
        GameStateManager state = GameStateManager.ManagerInstance;
        GameObject[] pointers = state.AllPartsOfFencePointer;
        // The fence takes 38 planks; three show one pointer and the fourth shows the second, so
        // pointers appear as planks arrive.
        Pick("FencePlank", 3);
        Assert.Equal("3/38", Text("FencePlanksText"));
        Assert.Equal(1, pointers.Count(p => p.activeSelf));
        Pick("FencePlank", 1);
        Assert.True(pointers[1].activeSelf);
        Do("FencePointer PickUpItem Player", "FenceTrigger OnTriggerEnter Player");
        Assert.True(state.FenceParts[0].activeSelf);
        Assert.True(Active("NewHandFence"));
        // Holding spawns the fence animation clone and releasing destroys it; a finished hold
        // builds part 1 and hides its pointer and the hand.
        Do("NewHandFence OnPressedFence");
        Assert.True(Active("FenceLoading"));
        Assert.NotNull(Find("FenceAnimation(Clone)"));
        Do("NewHandFence OnNotPressedFence");
        Assert.Null(Find("FenceAnimation(Clone)"));
        Do("NewHandFence OnPressedFence", "FenceLoading ActivateCurrentObjective");
        Assert.True(state.FenceParts[1].activeSelf);
        Assert.False(pointers[1].activeSelf || Active("NewHandFence"));
        Assert.Null(Find("FenceAnimation(Clone)"));
        // 34 more planks make 38, and 17 more pickups build parts 2 to 18; with every part built,
        // BoundryObjectives is saved and day returns within 1.2 s.
        Pick("FencePlank", 34);
        for (int part = 2; part < 19; part++) Do("FencePointer PickUpItem Player");
        Do("wait 1.2");
        Assert.All(state.FenceParts, part => Assert.True(part.activeSelf));
        Assert.Equal(1, PlayerPrefs.GetInt("BoundryObjectives"));
        Assert.True(Active("DaySound") && Active("Sun"));
        Assert.Equal(Color("Day"), RenderSettings.ambientSkyColor.ToString());
    }

    [Fact]
    public void RaftIsBuiltByHoldingTheRaftHand()
    {
        Load("Gameplay");
        // With 10 apples, 6 raft planks, 4 cloth, 8 rope, 2 bottles, 3 coconuts and only two
        // chickens the pointer stays hidden; the third chicken shows it.
        Pick("Apple", 10);
        Pick("RaftPlank", 6);
        Pick("Cloth", 4);
        Pick("Rope", 8);
        Pick("Bottle", 2);
        Pick("Coconut", 3);
        Pick("Chicken", 2);
        Assert.False(Active("RaftPointer"));
        Pick("Chicken", 1);
        Assert.Equal("10/10", Text("AppleText"));
        Assert.Equal("8/8", Text("RopeText"));
        Assert.True(Active("RaftPointer"));
        // Pressing down shows loading, the animated raft and its parts, and lifting hides them
        // all; a finished load builds the raft.
        Do("RaftTrigger OnTriggerEnter Player", "NewHandRaft OnPressedDownRaft");
        Assert.True(Active("RaftLoading") && Active("RaftAnimated") && Active("RaftPartByPart"));
        Do("NewHandRaft OnPressedUpRaft");
        Assert.False(Active("RaftLoading") || Active("RaftAnimated") || Active("RaftPartByPart"));
        Do("NewHandRaft OnPressedDownRaft", "RaftLoading ActivateCurrentObjective");
        Assert.True(Active("Raft"));
        Assert.False(Active("RaftPointer") || Active("NewHandRaft") || Active("RaftPartByPart"));
    }

    [Fact]
    public void BridgeIsBuiltAndItsWindowsOpenAndClose()
    {
        Load("Gameplay");
        Pick("BridgePlank", 4);
        Assert.False(Active("BridgePointer"));
        // The bridge pointer appears at the fifth plank, and picking it shows the new bridge.
        Pick("BridgePlank", 1);
        Assert.True(Active("BridgePointer"));
        Do("BridgePointer PickUpItem Player");
        Assert.True(Active("NewBridge"));
        Do("BridgeTrigger OnTriggerEnter Player");
        Assert.True(Active("CantCrossWindow"));
        Do("BridgeTrigger OkAndCloaseWindow");
        Assert.False(Active("CantCrossWindow"));
        // Each window opens on entry and, once dismissed with OK, stays closed when that trigger
        // is entered again.
        foreach ((string trigger, string window) in new[] { ("CrossBridgeTrigger", "FindPlanksWindow"), ("AxeTrigger", "FindAxeWindow") })
        {
            Do(trigger + " OnTriggerEnter Player");
            Assert.True(Active(window));
            Do(trigger + " OkAndCloaseWindow", trigger + " OnTriggerEnter Player");
            Assert.False(Active(window));
        }
        // After a reload, meeting the axe trigger first keeps the cross-bridge trigger from
        // showing its planks window.
        Do("load Gameplay", "AxeTrigger OnTriggerEnter Player", "CrossBridgeTrigger OnTriggerEnter Player");
        Assert.True(Active("FindAxeWindow"));
        Assert.False(Active("FindPlanksWindow"));
    }

    [Fact]
    public void FenceDoorAnimatorRunsAlmostASecondEachUse()
    {
        Load("Gameplay");
        Animator door = Get<Animator>("DoorAnim");
        // Each use turns the door animator on, and it is off again within 1 s, so the door works
        // more than once.
        Do("FenceDoor PickUpItem Player");
        Assert.True(door.enabled);
        Do("wait 1");
        Assert.False(door.enabled);
        Do("FenceDoor PickUpItem Player");
        Assert.True(door.enabled);
        Do("wait 1");
        Assert.False(door.enabled);
    }

    [Fact]
    public void HintsHighlightTheCurrentTaskAndRunOut()
    {
        Load("Gameplay");
        // A hint marks the current task, hides the hint button and outlines the hut pointer for
        // under 40 s; the count drops by one per hint shown, 99999998 then 99999997.
        Do("Hints HintEnabler");
        Assert.True(Active("HutHintArrow"));
        Assert.False(Active("HintButton"));
        Assert.Equal("WoodOutlined", Get<MeshRenderer>("HutPointer").material.name);
        Do("wait 40");
        Assert.False(Active("HutHintArrow"));
        Assert.True(Active("HintButton"));
        Assert.Equal("Wood", Get<MeshRenderer>("HutPointer").material.name);
        Assert.Equal("99999998", Text("HintsText"));
        // With the hut saved as done, the next hint targets the fire, and calling HintEnabler
        // again while it shows hides the arrow.
        PlayerPrefs.SetInt("HutObjectives", 1);
        Do("Hints HintEnabler");
        Assert.True(Active("FireHintArrow"));
        Do("Hints HintEnabler");
        Assert.False(Active("FireHintArrow"));
        Assert.Equal("99999997", Text("HintsText"));
        // With no hints left the purchase dialog opens; FreeHints alone leaves it open, the
        // unlimited purchase closes it and shows 0, and a later hint with Resume does not reopen
        // it.
        Do("set Hints HintScript.Hints 0", "Hints HintEnabler");
        Assert.True(Active("InAppDialog"));
        Do("Hints RewardedVideo FreeHints");
        Assert.True(Active("InAppDialog"));
        Do("Hints Unlimited unlimited_hints");
        Assert.False(Active("InAppDialog"));
        Assert.Equal("0", Text("HintsText"));
        Do("Hints HintEnabler", "Hints Resume");
        Assert.False(Active("InAppDialog"));
    }

    [Fact]
    public void LightsBlendToAPresetAndKeepTheBrightness()
    {
        Load("Gameplay");
        LightsPerLevel lights = LightsPerLevel.instanceOfLight;
        // Sun and slider start at full brightness; changelight reaches Night between 0.5 and 1.2 s
        // and tints the skybox with the preset's skyboxer, while changelightYolo reaches Day
        // within 0.2 s.
        Assert.Equal(1f, Get<Light>("Sun").intensity);
        Assert.Equal(1f, Get<Slider>("BrightnessSlider").value);
        lights.changelight(lights._colors[1]);
        Do("wait 0.5");
        Assert.NotEqual(Color("Night"), RenderSettings.ambientSkyColor.ToString());
        Do("wait 0.7");
        Assert.Equal(Color("Night"), RenderSettings.ambientSkyColor.ToString());
        Assert.Equal(lights._colors[1].skyboxer.ToString(), RenderSettings.skybox.GetColor("_Tint").ToString());
        lights.changelightYolo(lights._colors[0]);
        Do("wait 0.2");
        Assert.Equal(Color("Day"), RenderSettings.ambientSkyColor.ToString());
        // The slider value is written before LightSlider copies it into the sun's intensity;
        // ResetBrightness restores both to 1.
        Do("set BrightnessSlider Slider.value 0.7", "Lights LightSlider BrightnessSlider");
        Assert.Equal(0.7f, Get<Light>("Sun").intensity);
        Do("Lights ResetBrightness 1");
        Assert.Equal(1f, Get<Slider>("BrightnessSlider").value);
        Assert.Equal(1f, Get<Light>("Sun").intensity);
    }

    [Fact]
    public void SavedObjectivesSetSoundLightsAndStagesAtStart()
    {
        Load("Gameplay");
        // Objectives saved before a reload set the start: hut and fire give night with both built,
        // and adding the boundary gives day with every fence part.
        PlayerPrefs.SetInt("HutObjectives", 1);
        PlayerPrefs.SetInt("FireObjectives", 1);
        Do("load Gameplay", "wait 0.2");
        Assert.True(Active("NightSound") && !Active("DaySound"));
        Assert.True(Active("Hut") && Active("Fire"));
        Assert.Equal(Color("Night"), RenderSettings.ambientSkyColor.ToString());
        PlayerPrefs.SetInt("BoundryObjectives", 1);
        Do("load Gameplay", "wait 0.2");
        Assert.True(Active("DaySound") && !Active("NightSound"));
        Assert.All(GameStateManager.ManagerInstance.FenceParts, part => Assert.True(part.activeSelf));
        Assert.Equal(Color("Day"), RenderSettings.ambientSkyColor.ToString());
    }

    [Fact]
    public void IntroEndsAndTheFirstHurtAsksForAGun()
    {
        Load("Gameplay");
        // StartCamAnim ends the intro camera; dropping hit points to 80 asks for a gun for under 3
        // s and sets the health bar to 0.8.
        Do("IntroCamera StartCamAnim");
        Assert.False(Active("IntroCamera"));
        Do("set Player FPSPlayer.hitPoints 80");
        Assert.True(Active("PickUpGunText"));
        Assert.Equal(0.8f, Get<Image>("HealthBar").fillAmount);
        Do("wait 3");
        Assert.False(Active("PickUpGunText"));
    }

    [Fact]
    public void EnemiesHuntThenHideWhileThePlayerHides()
    {
        Load("Gameplay");
        // The enemies are read before the 30.5 s wait, after which at least one hunts the player.
        AI[] enemies = Get<WaveController>("WaveController").enemy.ToArray();
        Do("wait 30.5");
        Assert.Contains(enemies, enemy => enemy.huntPlayer);
        // Enemy 0 is moved away first so its return to the origin on hiding shows; hiding makes
        // the player invisible, ends the hunt, and hideFromPlayer lasts under 5 s.
        enemies[0].transform.position = new Vector3(50, 0, 0);
        Do("HideSpot OnTriggerEnter Player");
        Assert.True(Get<FPSPlayer>("Player").invisible);
        Assert.False(enemies[0].huntPlayer || enemies[1].huntPlayer);
        Assert.True(enemies[0].hideFromPlayer);
        Assert.Equal(new Vector3(0, 0, 0), enemies[0].transform.position);
        Do("wait 5");
        Assert.False(enemies[0].hideFromPlayer);
        Do("HideSpot OnTriggerExit Player");
        Assert.False(Get<FPSPlayer>("Player").invisible);
    }

    [Fact]
    public void YetiHealthBarShowsOnAHitThenHides()
    {
        Load("Gameplay");
        Assert.False(Active("YetiHealthPanel"));
        // 800 hit points give a 0.8 bar, so the Yeti panel shows on damage and hides within 5 s.
        Do("set Yeti CharacterDamage.hitPoints 800");
        Assert.True(Active("YetiHealthPanel"));
        Assert.Equal(0.8f, Get<Image>("YetiHealthBar").fillAmount);
        Do("wait 5");
        Assert.False(Active("YetiHealthPanel"));
    }

    [Fact]
    public void CameraGadgetIsPickedPlacedAndSwapsTheButtons()
    {
        Load("Gameplay");
        PlayerWeapons weapons = Get<PlayerWeapons>("Weapons");
        // Only three cameras can be carried, so the fourth pickup stays in the scene.
        Pick("CameraPickup", 4);
        Assert.Equal("3/3", Text("CameraCount"));
        Assert.NotNull(Find("CameraPickup"));
        // Camera mode keeps weapon 2 aside, switches to weapon 0 and swaps the weapon buttons for
        // the marker and the place button.
        weapons.currentWeapon = 2;
        Do("Player SetCameraControl true");
        Assert.False(Active("Weapons") || Active("CameraModeButton"));
        Assert.True(Active("CameraMarker") && Active("PlaceCameraButton"));
        Assert.Equal(0, weapons.currentWeapon);
        // The marker turns green and enables placing only while it touches the terrain; placing
        // after it leaves uses no camera.
        Do("CameraMarker OnTriggerEnter Scene_03_Terrain");
        Assert.True(Get<Button>("PlaceCameraButton").interactable);
        Assert.Equal(UnityEngine.Color.green, Get<ParticleSystem>("CameraMarker").startColor);
        Do("CameraMarker OnTriggerExit Scene_03_Terrain", "Player placeCamera");
        Assert.False(Get<Button>("PlaceCameraButton").interactable);
        Assert.Equal("3/3", Text("CameraCount"));
        // Three placings use every camera, leave a placed clone, end camera mode within 0.3 s and
        // bring back weapon 2.
        Do("CameraMarker OnTriggerEnter Scene_03_Terrain", "Player placeCamera", "Player placeCamera", "Player placeCamera", "wait 0.3");
        Assert.Equal("0/3", Text("CameraCount"));
        Assert.NotNull(Find("PlacedCamera(Clone)"));
        Assert.True(Active("Weapons") && !Active("CameraMarker"));
        Assert.Equal(2, weapons.currentWeapon);
    }

    [Theory]
    [InlineData("Meat", "MeatCount", "PlaceMeat", "DroppedMeat(Clone)")]
    [InlineData("Trap", "TrapCount", "PlaceTrap", "DroppedTrap(Clone)")]
    public void CarriedItemsArePickedToTheMaximumAndDropped(string item, string label, string drop, string dropped)
    {
        Load("Gameplay");
        // Both items stop at three, leaving the fourth in the scene; a drop lands at the player's
        // position and the dropped clone is gone within 10 s.
        Pick(item, 4);
        Assert.Equal("3/3", Text(label));
        Assert.NotNull(Find(item));
        Do("Player " + drop);
        Assert.Equal("2/3", Text(label));
        Assert.Equal(Find("Player").transform.position, Find(dropped).transform.position);
        Do("wait 10");
        Assert.Null(Find(dropped));
    }

    [Fact]
    public void SpawnerRespawnsTheGunAfterItIsGone()
    {
        Load("Gameplay");
        // The gun is destroyed by hand and its respawn is bracketed: none at 29.5 s, a new one by
        // 30.5 s.
        Assert.NotNull(Find("GunPickup(Clone)"));
        Object.Destroy(Get<WeaponSpawn>("GunSpawner").gunInstance);
        Do("wait 29.5");
        Assert.Null(Find("GunPickup(Clone)"));
        Do("wait 1");
        Assert.NotNull(Find("GunPickup(Clone)"));
    }

    [Fact]
    public void WorldTriggersSplashReplaceTheBoxAndClimb()
    {
        Load("Gameplay");
        // The box trigger swaps in a new box and destroys the hanging one; climbing sets an upward
        // velocity of 0.3 while in the trigger.
        Do("WaterSplashTrigger OnTriggerEnter Player");
        Assert.True(Active("Splash"));
        Do("WaterSplashTrigger OnTriggerExit Player");
        Assert.False(Active("Splash"));
        Do("BoxTrigger OnTriggerEnter HangingBox");
        Assert.True(Active("NewBox"));
        Assert.Null(Find("HangingBox"));
        Do("EdgeClimb OnTriggerStay Player");
        Assert.True(Get<FPSRigidBodyWalker>("Player").climbing);
        Assert.Equal(0.3f, Get<Rigidbody>("Player").velocity.y);
        // Leaving the edge disables its collider, so staying again does nothing until
        // EdgeClimbReset enables it again.
        Do("EdgeClimb OnTriggerExit Player");
        Assert.False(Get<FPSRigidBodyWalker>("Player").climbing);
        Assert.False(Get<BoxCollider>("EdgeClimb").enabled);
        Do("EdgeClimb OnTriggerStay Player");
        Assert.False(Get<FPSRigidBodyWalker>("Player").climbing);
        Do("EdgeClimbReset OnTriggerEnter Player");
        Assert.True(Get<BoxCollider>("EdgeClimb").enabled);
    }

    [Fact]
    public void AppleHeliFireAndFaderRunOnTime()
    {
        Load("Gameplay");
        // Damage drops the apple under gravity with its sound, and the heli fire starts active.
        Do("FallingApple ApplyDamage 10");
        Assert.True(Get<Rigidbody>("FallingApple").useGravity);
        Assert.True(Get<AudioSource>("FallingApple").isPlaying);
        Assert.True(Active("HeliFireEffect"));
        Do("Fader FaderFunc");
        // The fader animator starts by 3.6 s, the fader is destroyed by 8.6 s, and the heli
        // particles stop between 8.6 and 30.6 s; after a reload the fire effect starts off.
        Assert.False(Get<Animator>("Fader").enabled);
        Do("wait 3.6");
        Assert.True(Get<Animator>("Fader").enabled);
        Do("wait 5");
        Assert.Null(Find("Fader"));
        Assert.True(Get<ParticleSystem>("HeliFireParticles1").isPlaying);
        Do("wait 22");
        Assert.False(Get<ParticleSystem>("HeliFireParticles1").isPlaying);
        Do("load Gameplay");
        Assert.False(Active("HeliFireEffect"));
    }

    [Fact]
    public void BouncesAreSavedThroughTheDataConnector()
    {
        // The file is deleted first so the one line from this bounce is the whole file, with 3.5
        // written after the object's name.
        File.Delete("bounces.csv");
        Load("Gameplay");
        Do("BounceBall OnCollisionEnter 3.5");
        Assert.Equal("BounceBall,3.5\n", File.ReadAllText("bounces.csv"));
    }
}
