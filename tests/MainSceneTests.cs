/*
 * Drives the Main scene through the Play helpers and checks the menu, first-run panel, weapon
 * shop, level select, quit and more-games dialogs, loading screen and UI tweens. Each test loads
 * the scene, runs string steps that name an object and a method or a wait, and asserts on active
 * objects, texts, saved cash and unlock states, and captured log output such as OpenURL lines.
 * Statics are reset before loading where a test needs a first-run or fresh download state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainSceneTests : Play
{
    [Fact]
    public void MainMenuOpensPanelsDialogsAndLinks()
    {
        Load("Main");
        // Play swaps the main menu for the weapon panel; going back and on again reaches the level
        // panel.
        Do("MainCanvas OnClickPlay");
        Assert.True(Active("WeaponPanel"));
        Assert.False(Active("MainMenu"));
        Do("MainCanvas OnClickGunSelectionBack", "MainCanvas OnClickPlay", "MainCanvas OnClickGunSelectionPlay");
        Assert.True(Active("LevelPanel"));
        Do("MainCanvas OnClickBack");
        Assert.True(Active("MainMenu"));
        Assert.False(Active("LevelPanel"));
        // The quit dialog makes the main canvas group non-interactive until No closes it.
        Do("MainCanvas OnClickExit");
        Assert.True(Active("QuitDialog"));
        Assert.False(Get<CanvasGroup>("MainCanvas").interactable);
        Do("MainCanvas OnClickNo");
        Assert.False(Active("QuitDialog"));
        Assert.True(Get<CanvasGroup>("MainCanvas").interactable);
        Do("MainCanvas OnClickRateUs", "MainCanvas OnClickMoreGames");
        Assert.True(Active("RateUsDialog") && Active("MoreGamesDialog"));
        Do("MainCanvas objectDeactive RateUsDialog");
        Assert.False(Active("RateUsDialog"));
        // Each of the three link buttons logs one OpenURL line, one of them the store page.
        string links = Output(() => Do("MainCanvas OnRateUs", "MainCanvas OnMoreGames", "MainCanvas OnClickPrivacyPolicy"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.island", links);
        Assert.Equal(3, links.Split("OpenURL").Length - 1);
        Do("MainCanvas loadingOn");
        Assert.True(Active("Loading"));
        bool quit = false;
        Action onQuit = () => quit = true;
        // The handler is removed before the assert so it does not outlive the test; OnClickYes
        // must raise Application.quitting.
        Application.quitting += onQuit;
        Do("MainCanvas OnClickYes");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void FirstRunPanelShowsAtTheFirstStartOnly()
    {
        // The static flag is cleared so the first-run panel shows; Escape closes it, and a reload
        // without clearing keeps it hidden.
        LoadingGame_Manager.isDisplayed = false;
        Load("Main");
        Assert.True(Active("FirstRunPanel"));
        Do("key Escape");
        Assert.False(Active("FirstRunPanel"));
        Do("load Main");
        Assert.False(Active("FirstRunPanel"));
        LoadingGame_Manager.isDisplayed = false;
        Do("load Main");
        // Opening the privacy link also closes the panel.
        Assert.Contains("OpenURL https://example.com/privacy", Output(() => Do("FirstRunPanel OpenLink https://example.com/privacy")));
        Assert.False(Active("FirstRunPanel"));
    }

    [Fact]
    public void WeaponShopGrantsTheFirstRunAndSellsAGun()
    {
        Load("Main");
        // The first visit grants 10000 cash and unlocks gun 1 and level 0, while gun 0 must be
        // bought; No leaves the cash as it was.
        Do("MainCanvas OnClickPlay", "WeaponPanel OnClickGunButton 0");
        Assert.Equal("10000", Text("CashText"));
        Assert.Equal(PrefsManager.unLocked, PrefsManager.getGunStatus(1));
        Assert.Equal(PrefsManager.unLocked, PrefsManager.getCurrentLevelStatus(0));
        Assert.True(Active("Gun0Buy"));
        Do("WeaponPanel OnClickBuy", "WeaponPanel OnClickNo");
        Assert.False(Active("BuyPopup"));
        Assert.Equal(10000, PrefsManager.getTotalCash());
        Do("WeaponPanel OnClickBuy");
        Assert.True(Active("BuyPopup"));
        // Yes pays 3000, from 10000 to 7000, and swaps the buy button for play.
        Do("WeaponPanel OnClickYes");
        Assert.Equal("7000", Text("CashText"));
        Assert.True(Active("Gun0Play"));
        Assert.False(Active("Gun0Buy"));
        // The Sounds pref is set to True before the call that should play audio.
        PlayerPrefs.SetString("Sounds", "True");
        Do("WeaponPanel sounds");
        Assert.True(Get<AudioSource>("WeaponPanel").isPlaying);
    }

    [Fact]
    public void TooLittleCashShowsItsPopupAndBuysNothing()
    {
        Load("Main");
        // Gun 2 costs more than the 10000 granted, so the not-enough popup shows and neither cash
        // nor its status changes.
        Do("MainCanvas OnClickPlay", "WeaponPanel OnClickGunButton 2", "WeaponPanel OnClickBuy");
        Assert.True(Active("NotEnoughCashPopup"));
        Assert.False(Active("BuyPopup"));
        Do("WeaponPanel OnClickNotEnoughCashOK");
        Assert.False(Active("NotEnoughCashPopup"));
        Assert.Equal(10000, PrefsManager.getTotalCash());
        Assert.NotEqual(PrefsManager.unLocked, PrefsManager.getGunStatus(2));
    }

    [Fact]
    public void FreeCashIsGrantedOnlyForAWatchedAd()
    {
        Load("Main");
        // Free cash pays 500, from 10000 to 10500, after AdWatched and not before.
        Do("MainCanvas OnClickPlay", "WeaponPanel OnClickFreeCash");
        Assert.Equal(10000, PrefsManager.getTotalCash());
        AdWatched();
        Do("WeaponPanel OnClickFreeCash");
        Assert.Equal(10500, PrefsManager.getTotalCash());
    }

    [Fact]
    public void LevelSelectShowsLocksStarsAndBestTimeThenLoads()
    {
        Load("Main");
        Do("MainCanvas OnClickPlay");
        // Prefs are set after Play but before the level panel opens, so it shows them: 2 stars and
        // 42 sec.
        PrefsManager.setLevelCompleteStatus(0, PrefsManager.completed);
        PrefsManager.setLevelsStars(0, 2);
        PrefsManager.setLevelBestTime(0, 42);
        Do("MainCanvas OnClickGunSelectionPlay");
        Assert.False(Active("Level1Lock"));
        Assert.Equal("42 sec", Text("Level1Time"));
        Assert.True(Active("Level1Star2"));
        Assert.False(Active("Level1Star3"));
        Assert.True(Active("Level2Lock"));
        // The locked level 2 button loads nothing, while level 1 loads the gameplay scene within
        // 0.2 s.
        Assert.Contains("Level2 is not interactable", Output(() => Do("Level2 loadLevel", "wait 0.2")));
        Assert.Null(Find("LevelsController"));
        Do("Level1 loadLevel", "wait 0.2");
        Assert.NotNull(Find("LevelsController"));
    }

    [Fact]
    public void QuitDialogShowsOneRandomGameAndItsLink()
    {
        Load("Main");
        Do("MainCanvas OnClickExit");
        // Exactly one of the three games shows in the quit dialog.
        Assert.Equal(1, new[] { "Game1", "Game2", "Game3" }.Count(Active));
        Assert.Contains("OpenURL https://example.com/game", Output(() => Do("QuitDialog OpenLink https://example.com/game")));
    }

    [Fact]
    public void MoreGamesDataIsStoredThenItsImagesDownloaded()
    {
        // The static images are cleared so they download afresh; the prefs hold two image paths at
        // load and both images arrive within 8.1 s.
        MoreGame.moreGameImage = null;
        Load("Main");
        Assert.Equal("data/blank.png,data/blank.png", PlayerPrefs.GetString(MoreGame.MoreGameImageLink));
        Do("wait 8.1");
        Assert.Equal(2, MoreGame.MoreGameLinks.Length);
        Assert.Equal(2, MoreGame.moreGameImage.Length);
        Assert.All(MoreGame.moreGameImage, image => Assert.NotNull(image));
    }

    [Fact]
    public void LoadingScreenFollowsTheLoadThenGoes()
    {
        Load("Main");
        List<float> bar = new List<float>();
        List<string> counter = new List<string>();
        string log = Output(() =>
        {
            Do("MainCanvas loadingOn", "Loading LoadLevel Gameplay");
            // Records bar and counter every 0.02 s while the bar exists, for at most 60 steps or
            // 1.2 s, so a part fill and a nonzero percentage must be caught.
            for (int frame = 0; frame < 60 && Find("LoadingBar") != null; frame++)
            {
                bar.Add(Get<Image>("LoadingBar").fillAmount);
                counter.Add(Text("LoadingCounter"));
                Do("wait 0.02");
            }
        });
        Assert.Contains(bar, fill => fill > 0 && fill < 1);
        Assert.Contains(counter, text => text.EndsWith(" %") && text != "0 %");
        Assert.Contains("AddsManager: loading ad", log);
        Assert.NotNull(Find("LevelsController"));
        Assert.Null(Find("LoadingBar"));
        Load("Main");
        // A numeric level argument, 1, also ends in the gameplay scene within 1 s.
        Do("MainCanvas loadingOn", "Loading LoadLevel 1", "wait 1");
        Assert.NotNull(Find("LevelsController"));
    }

    [Fact]
    public void UiEffectsTweenAndTypeOverTime()
    {
        Load("Main");
        // At 0.5 s the tweens are midway: spinning, scaled between 1.01 and 1.19, fading, the
        // slide button not yet moved and the story partly typed; by 2.5 s the button is at 100 and
        // the text complete.
        Do("wait 0.5");
        Assert.NotEqual(0f, Find("SpinIcon").transform.rotation.eulerAngles.y);
        Assert.InRange(Find("PulseIcon").transform.localScale.x, 1.01f, 1.19f);
        Assert.InRange(Get<Image>("FadePanel").color.a, 0.1f, 0.9f);
        Assert.Equal(0f, Find("SlideButton").transform.position.y);
        Assert.InRange(Text("StoryText").Length, 2, 10);
        Do("wait 2");
        Assert.Equal(100f, Find("SlideButton").transform.position.y);
        Assert.Equal("Find wood, build a hut.", Text("StoryText"));
    }
}
