/*
 * Runs the game's scenes through the engine's console commands (wait, click, touch, key, pause,
 * resume, quit, show) and checks the printed text, the umeng.log lines and the games' static
 * state. Each test starts with Run, which resets static flags and PlayerPrefs, deletes the log,
 * points Console at a per-test writer and starts the engine at a scene. Do drains that writer
 * after every batch, so each assertion sees only what was printed since the previous batch.
 * Because the tests share static fields, the console and one log file, parallel runs are switched
 * off for the assembly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of JOBS.md, driving the player's scenes with the console's commands.
/// </summary>
public class JobTests
{
    /// <summary>
    /// xUnit builds a new JobTests for every test, so each test captures into its own writer once
    /// Run hands it to Console.SetOut.
    /// </summary>
    StringWriter output = new StringWriter();

    /// <summary>A new app run from cleared PlayerPrefs, started at the scene, then the commands.</summary>
    string Run(string scene, params string[] commands)
    {
        // Every static, non-readonly bool in the game scripts' and the engine's assemblies is set
        // back to false, so a flag left by one test does not carry into the next; readonly fields
        // are skipped, and fields of other types are not touched.
        foreach (Type type in typeof(UI_StartUI).Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes()))
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (field.FieldType == typeof(bool) && !field.IsInitOnly)
                    field.SetValue(null, false);
        // Prefs and the log are cleared before the engine starts, so the first log lines are this
        // run's session start; File.Delete does nothing when the file is absent.
        PlayerPrefs.DeleteAll();
        File.Delete("umeng.log");
        // Output is redirected before Engine.Start, so whatever the boot scene prints is captured
        // as well.
        Console.SetOut(output);
        Scenes.Register();
        Engine.Start(scene);
        // The returned text includes what the start printed, not only what the commands printed.
        return Do(commands);
    }

    /// <summary>A new app run, at the start menu.</summary>
    string Menu(params string[] commands) => Run("Init", new[] { "wait 3" }.Concat(commands).ToArray());

    /// <summary>What the commands printed, with what came before since the last call.</summary>
    string Do(params string[] commands)
    {
        foreach (string command in commands)
            Engine.Command(command);
        string printed = output.ToString();
        // Clearing the builder is what confines the next call to new output.
        output.GetStringBuilder().Clear();
        return printed;
    }

    /// <summary>The panels shown, in the order of the scene.</summary>
    string Screens() => string.Join(",", Do("show").Split('\n').Where(l => Regex.IsMatch(l, "^  \\w+UI$")).Select(l => l.Trim()));

    string[] Reports() => File.ReadAllLines("umeng.log");

    [Fact]
    public void BootStartsAdsPromotionAndAnalyticsThenLoadsGame()
    {
        // At 2.4 s the boot scene is still loaded: ads are ready, pop-window data is loaded and
        // two reports are logged; 0.2 s more switches to Game.
        Assert.Contains("ad: init", Run("Init", "wait 2.4"));
        Assert.True(Advertisement.IsReady());
        Assert.True(ZyManager.isPopWindowDataLoaded());
        Assert.Equal(new[] { "session start: key YOUR_UMENG_APP_KEY, channel Google Play", "level start: Runner" }, Reports());
        Assert.Equal("Init", Application.loadedLevelName);
        Do("wait 0.2");
        Assert.Equal("Game", Application.loadedLevelName);
    }

    [Fact]
    public void AnalyticsLifeCycleIsReportedFromTheGameScene()
    {
        // Menu's wait 3 makes the pause report read 3.0 s; Skip(2) drops the session and level
        // start lines.
        Menu("pause", "resume", "quit");
        Assert.Equal(new[] { "pause: session 3.0 s", "resume", "kill" }, Reports().Skip(2));
        Assert.True(Engine.done);
    }

    [Fact]
    public void ExampleButtonsReportLevelStartAndFinish()
    {
        // The "umeng:" prefix in the output shows that this scene turned on SetLogEnabled.
        Assert.Contains("umeng: level finish: your level name, 2.0 s", Run("Example", "click StartLevel", "wait 2", "click FinishLevel"));
        Assert.Equal(new[] { "session start: key app key, channel App Store", "level start: your level name", "level finish: your level name, 2.0 s" }, Reports());
    }

    [Fact]
    public void StartMenuButtonsOpenTheirScreens()
    {
        // Each screen is closed before the next opens, so only StartUI and one panel show at a
        // time; Start replaces StartUI with GameUI.
        Menu("click Boosts");
        Assert.Equal("StartUI,BoostsUI", Screens());
        Do("click CloseBoosts", "click TopRun");
        Assert.Equal("StartUI,TopRunUI", Screens());
        Do("click CloseTopRun", "click Setting");
        Assert.Equal("StartUI,SettingUI", Screens());
        Do("click CloseSetting", "click Start");
        Assert.Equal("GameUI", Screens());
    }

    [Fact]
    public void PopWindowShowsOncePerRunAndBackKeyClosesItBeforeTheExitPrompt()
    {
        // Going home through Pause does not show the pop window again, because its flag is only
        // reset by Run.
        Assert.Contains("cp: show pop window", Menu());
        Assert.DoesNotContain("cp: show", Do("click Start", "click Pause", "click PauseHome"));
        // The first Escape only closes the pop window and leaves the app running; the second gives
        // the exit prompt and ends it.
        Assert.Equal("cp: close pop window\n", Do("key Escape"));
        Assert.False(Engine.done);
        Assert.Contains("cp: exit prompt", Do("key Escape"));
        Assert.True(Engine.done);
    }

    [Fact]
    public void ShopBuysLevelsWithEnoughGoldUpToMax()
    {
        // No wait yet, so the Magnet level and gold are set before the shop reads them.
        Run("Init");
        PlayerPrefs.SetInt("PropsLevelMagnet", 4);
        PlayerDataManger.inter.gold = 65;
        string shop = Do("wait 3", "click Boosts", "show");
        Assert.Equal(7, Regex.Matches(shop, "Row\\(Clone\\)").Count);
        Assert.DoesNotContain("Null", shop);
        Assert.Contains("Gold \"65\"\n    Rows\n      Row(Clone)\n        Icon sprite=Magnet\n        Name \"Magnet\"", shop);
        // Four images carry this colour, as many as the Magnet level of 4 set above.
        Assert.Equal(4, Regex.Matches(shop, "color=RGBA\\(1, 0.92").Count);
        Assert.Contains("Price \"50\"", shop);
        // Trace: 65 gold buys Magnet at 50, leaving 15 with Magnet at its max; the second Buy on
        // that row plays no sound; Buy 2 spends 10 on another row, leaving 5 and a next price of
        // 20.
        string bought = Do("click Buy", "click Buy", "click Buy 2", "show");
        Assert.Equal(2, Regex.Matches(bought, "audio: building_part_collected").Count);
        Assert.Contains("Price \"MAX\"", bought);
        Assert.Contains("Price \"20\"", bought);
        Assert.Contains("Gold \"5\"", bought);
        // With 5 gold against a price of 20 this purchase fails, so gold and both stored levels
        // stay as they were.
        Do("click Buy 2");
        Assert.Equal(5, PlayerDataManger.inter.gold);
        Assert.Equal(1, PlayerPrefs.GetInt("PropsLevelSuperman"));
        Assert.Equal(5, PlayerPrefs.GetInt("PropsLevelMagnet"));
    }

    [Fact]
    public void RankingListsSavedScoresHighestFirst()
    {
        Menu();
        foreach (int score in new[] { 100, 300, 200 })
            PlayerDataManger.inter.AddScore(score);
        string ranking = Do("click TopRun", "show");
        // Three scores are saved; the list still has five rows, the empty ones reading 0.
        Assert.Equal("Score:300 Score:200 Score:100 Score:0 Score:0", string.Join(" ", Regex.Matches(ranking, "Score:\\d+")));
    }

    [Fact]
    public void SettingsMuteSoundsAndMusicAtOnce()
    {
        Menu("click Setting");
        string toggled = Do("click Sound", "click Music", "show");
        Assert.Contains("Sound:Off", toggled);
        Assert.Contains("Music:Off", toggled);
        Assert.True(AudionManger.inter.GetComponent<AudioSource>().mute);
        // With both off, not even a collision prints an audio line.
        Assert.DoesNotContain("audio:", Do("click CloseSetting", "click Start", "wait 1", "touch Player Obstacle"));
    }

    [Fact]
    public void StatusesSwitchScreensAndHomeOrPlayReloadTheScene()
    {
        Assert.Contains("audio: Playtime", Menu());
        // A saved 1000 keeps this run's score below rank one, so no high-score panel comes between
        // the crash and game over.
        PlayerDataManger.inter.AddScore(1000);
        Do("click Start", "wait 1", "touch Player Obstacle");
        // Right after the crash no panel is shown; game over appears 1.5 s later.
        Assert.Equal("", Screens());
        Do("wait 1.5");
        Assert.Equal("GameOverUI", Screens());
        Do("click Play");
        Assert.Equal("GameUI", Screens());
        Do("touch Player Obstacle", "wait 1.5", "click Home");
        Assert.Equal("StartUI", Screens());
    }

    [Fact]
    public void HudShowsScoreGoldAndTheGapToRankOne()
    {
        Menu();
        PlayerDataManger.inter.AddScore(25);
        string hud = Do("click Start", "wait 1", "touch Player Gold", "show");
        // One second in, the score is 10 against a rank one of 25, so the gap reads 15.
        Assert.Contains("Score \"10\"\n    Gold \"1\"\n    TopRunGap\n      Gap \"15\"", hud);
        Assert.DoesNotContain("Gap", Do("wait 2", "show"));
        Do("click Pause");
        Assert.Equal("PausedUI", Screens());
    }

    [Fact]
    public void PowerUpTimerRowsShowIconAndTimeLeftAndGoBackToThePool()
    {
        // Trace: a time value of 0.49 is what the Magnet row shows 2.5 s after pickup; 2.5 s later
        // its row is gone.
        Assert.Contains("Icon sprite=Magnet\n        Time value=0.49", Menu("click Start", "touch Player Magnet", "wait 2.5", "show"));
        Assert.DoesNotContain("Icon sprite", Do("wait 2.5", "show"));
        string rows = Do("touch Player SpeedX2", "touch Player SpeedSlow", "show");
        Assert.Contains("Timer\n        Icon sprite=SpeedX2", rows);
        // The original Timer row returned to the pool is reused first, and the second power-up
        // needs a new clone.
        Assert.Contains("Timer(Clone)\n        Icon sprite=SpeedSlow", rows);
    }

    [Fact]
    public void PauseStopsTimeAndResumeCountsDownBackToTheRun()
    {
        Menu("click Start", "click Pause");
        int score = Run_GameManger.instance.getGamingData.getScore;
        Do("wait 2");
        // With the game paused, two seconds of waiting leave the score unchanged.
        Assert.Equal(score, Run_GameManger.instance.getGamingData.getScore);
        // Resume counts down 3, 2, 1 in 0.8 s steps, and about 2.4 s later the game panel is back
        // at normal time scale.
        Assert.Contains("Count \"3\"", Do("click Resume", "show"));
        Assert.Contains("Count \"2\"", Do("wait 0.8", "show"));
        Assert.Contains("Count \"1\"", Do("wait 0.8", "show"));
        Do("wait 0.8");
        Assert.Equal("GameUI", Screens());
        Assert.Equal(1, Time.timeScale);
        Do("click Pause", "click PauseHome");
        Assert.Equal("StartUI", Screens());
        // Going home from the pause panel also puts the time scale back to 1.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ScoreAboveRankOneShowsHighScoreThenGameOver()
    {
        // A fresh run has no saved scores, so a score of 10 tops the ranking and the high-score
        // panel opens with the model running.
        string high = Menu("click Start", "wait 1", "touch Player Obstacle", "show");
        Assert.Contains("audio: bgm_ingame_event\naudio: result_global_ranking", high);
        Assert.Contains("HighScoreUI\n    Score \"10\"\n    PlayerRoot\n      PlayerModel(Clone)\n        Body anim=Run", high);
        Assert.Equal("HighScoreUI", Screens());
        Do("click CloseHighScore");
        Assert.Equal("GameOverUI", Screens());
    }

    [Fact]
    public void GameOverShowsScoresTopThreeCryingModelAndAnAd()
    {
        Menu();
        PlayerDataManger.inter.gold = 5;
        PlayerDataManger.inter.AddScore(1000);
        // Touching gold raises the saved 5 to 6; this run's 10 is saved into the ranking, and the
        // empty third slot reads Null.
        string over = Do("click Start", "wait 1", "touch Player Gold", "touch Player Obstacle", "wait 1.5", "show");
        Assert.Contains("ad: interstitial", over);
        Assert.Contains("Score \"10\"\n    Gold \"1\"\n    PlayerGold \"6\"\n    Rank1\n      Score \"1000\"\n    Rank2\n      Score \"10\"\n    Rank3\n      Score \"Null\"", over);
        Assert.Contains("Body anim=Cry", over);
        // While Boosts is open over game over, the crying model is hidden; closing Boosts shows it
        // again.
        Assert.DoesNotContain("anim=Cry", Do("click GameOverBoosts", "show"));
        Assert.Equal("BoostsUI,GameOverUI", Screens());
        Assert.Contains("Body anim=Cry", Do("click CloseBoosts", "show"));
    }

    [Fact]
    public void ButtonsPlayTheirClickSound()
    {
        Assert.Contains("audio: click", Menu("click TopRun"));
    }

    [Fact]
    public void MilightSwapsSpritesAtTheirNativeSize()
    {
        // The Example scene only supplies a running engine; the objects below are added
        // afterwards, and the short wait lets their scripts start.
        Run("Example");
        var light = new GameObject("Light");
        Image image = light.AddComponent<Image>();
        GUI_Milight milight = light.AddComponent<GUI_Milight>();
        milight.openSprite = new Sprite { name = "open", rect = new Rect(0, 0, 40, 20) };
        milight.closeSprite = new Sprite { name = "closed", rect = new Rect(0, 0, 30, 10) };
        Do("wait 0.1");
        milight.SetLightOff(true);
        // Turning the light off takes the closed sprite and its 30 by 10 rect as size.
        Assert.Equal(("closed", 30f, 10f), (image.sprite.name, image.rectTransform.sizeDelta.x, image.rectTransform.sizeDelta.y));
        milight.SetLightOff(false);
        Assert.Equal(("open", 40f, 20f), (image.sprite.name, image.rectTransform.sizeDelta.x, image.rectTransform.sizeDelta.y));
    }

    [Fact]
    public void SliderImageWidthFollowsTheValue()
    {
        Run("Example");
        var bar = new GameObject("Bar");
        Image image = bar.AddComponent<Image>();
        image.rectTransform.sizeDelta = new Vector2(200, 20);
        bar.AddComponent<GUI_SliderImage>().sliderValue = 0.5f;
        Do("wait 0.1");
        // Trace: a width of 200 times a value of 0.5 gives 100; the height of 20 is kept.
        Assert.Equal(new Vector2(100, 20), image.rectTransform.sizeDelta);
    }

    [Fact]
    public void WorldSoundEventPlaysUnlessSoundIsOffAndShakesTheCameraNearby()
    {
        Menu("click Start");
        var siren = new GameObject("Siren");
        siren.AddComponent<AudioSource>().clip = new AudioClip { name = "siren" };
        AudionPlayEventObject soundEvent = siren.AddComponent<AudionPlayEventObject>();
        Do("wait 0.1");
        soundEvent.PlayAudio();
        Assert.Contains("audio: siren", Do("wait 0.1"));
        // At the origin the siren is close enough to move the camera; at z 45 it is out of that
        // range.
        Assert.NotEqual(Vector3.zero, Run_Camera.instance.transform.localPosition);
        siren.transform.localPosition = new Vector3(0, 0, 45);
        // The one-second wait lets the earlier camera movement finish before the silent case is
        // checked.
        Do("wait 1");
        // With sound off, both PlayAudio overloads stay silent and the camera is not moved.
        AudionManger.soundOff = true;
        soundEvent.PlayAudio();
        soundEvent.PlayAudio(AudionManger.inter.audioClips[0]);
        Assert.DoesNotContain("audio:", Do("wait 0.1"));
        Assert.Equal(Vector3.zero, Run_Camera.instance.transform.localPosition);
        AudionManger.soundOff = false;
        soundEvent.PlayAudio(AudionManger.inter.audioClips[1]);
        // Do with no commands still returns the output printed by the direct call above.
        Assert.Contains("audio: building_part_collected", Do());
    }

    [Fact]
    public void CrossPromotionBridgeReachesTheLibrary()
    {
        Menu();
        // The pop window was already shown at boot, so this call adds no line.
        ZyManager.ShowPopWindow();
        ZyManager.RequestExitCP();
        ZyManager.showBlockCp(10, 20, 100, true);
        ZyManager.hideBlockCp();
        ZyManager.showFullCp();
        Assert.Equal("cp: show pop block at 10,20 size 100 animated\ncp: close pop block at 10,20 size 100 animated\ncp: show full screen\n", Do("wait 0.1"));
        Assert.False(ZyManager.isFromCpLeaveApp());
        Do("pause", "resume");
        // Only a pause and resume after the full-screen promotion opened marks the app as left
        // from it.
        Assert.True(ZyManager.isFromCpLeaveApp());
        ZyManager.CallAppExit();
        // The first exit call closes the full-screen promotion and the second gives the exit
        // prompt.
        ZyManager.CallAppExit();
        Assert.Equal("cp: close full screen\ncp: exit prompt with promotion\n", Do("wait 0.1"));
    }
}
