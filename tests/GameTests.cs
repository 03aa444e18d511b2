/*
 * xUnit tests that drive the example scene through the stub engine and read back panel states,
 * label texts and colours, saved PlayerPrefs and the captured console output. The constructor
 * points Console at a fresh writer and resets the engine, so each test starts with no scene, no
 * coroutines, time scale 1 and no saved values. Load builds the scene and runs one frame so Start
 * runs on the active behaviours; Play adds StartGame and a second frame for the game panel's
 * GameManager. Parallel runs are off because the engine, Time, PlayerPrefs and Console are static
 * and shared.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a feature, then the rules they rest on, through the scene that example/ builds.
public class GameTests
{
    /// <summary>
    /// The four rank colours in order 0 to 3; black is also the stub Text's default colour.
    /// </summary>
    static readonly Color32 black = new Color32(0, 0, 0, 255), blue = new Color32(0, 0, 100, 255),
        orange = new Color32(255, 150, 0, 255), green = new Color32(0, 150, 0, 255);
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own writer.
    /// </summary>
    readonly StringWriter output = new StringWriter();
    UIManager ui;

    public GameTests()
    {
        System.Console.SetOut(output);
        Engine.Reset();
    }

    UIManager Load()
    {
        ui = Scene.Build();
        Engine.Frame();
        return ui;
    }

    // Opens the game panel, whose GameManager builds the saved level in the next frame.
    UIManager Play()
    {
        Load().StartGame();
        Engine.Frame();
        return ui;
    }

    static void SaveTotals(int plays, int score, int wins, int losses)
    {
        PlayerPrefs.SetInt("totalPlayingData", plays);
        PlayerPrefs.SetInt("totalScoreData", score);
        PlayerPrefs.SetInt("totalSuccessGamesData", wins);
        PlayerPrefs.SetInt("totalFailedGamesData", losses);
    }

    static Text Label(GameObject panel, int child)
    {
        return panel.transform.GetChild(child).GetComponent<Text>();
    }

    static bool Shown(GameObject panel, int child)
    {
        return panel.transform.GetChild(child).gameObject.activeSelf;
    }

    /// <summary>
    /// Child 0 of the GameManager is the level being played; with no level built, GetChild throws.
    /// </summary>
    Transform Level { get { return ui.gameManager.transform.GetChild(0); } }

    [Fact]
    public void IntroShowsSavedLevelThenLogoMusicAndStartPrompt()
    {
        PlayerPrefs.SetInt("lwlData", 7);
        Load();
        Assert.Equal("level 7", Label(ui.mainMenuPanel, 1).text);
        // Load's frame ends at 0.125 s; Wait(2.5) runs 20 frames to 2.625 s with the logo still
        // up, and 8 more frames to 3.625 s hide it and start the camera's music.
        Engine.Wait(2.5f);
        Assert.True(ui.companyLogo.activeSelf);
        Engine.Wait(1);
        Assert.False(ui.companyLogo.activeSelf);
        Assert.Contains("audio: Main Camera plays", output.ToString());
        // The spinner under LoadingLabel (index 7) is still there; a second later it is gone and
        // the label reads the start prompt.
        Assert.Equal(1, ui.mainMenuPanel.transform.GetChild(7).childCount);
        Engine.Wait(1);
        Assert.Equal(0, ui.mainMenuPanel.transform.GetChild(7).childCount);
        Assert.Equal("Start Now...", Label(ui.mainMenuPanel, 7).text);
    }

    [Fact]
    public void SpinnerTurnsInGameTimeOnly()
    {
        Transform spinner = Load().mainMenuPanel.transform.GetChild(7).GetChild(0);
        // Eight frames of 0.125 s at speed 90 turn it by -90 degrees; with timeScale 0 every
        // frame's deltaTime is 0 and the angle holds.
        float start = spinner.eulerAngles.z;
        Engine.Wait(1);
        Assert.Equal(start - 90, spinner.eulerAngles.z);
        Time.timeScale = 0;
        Engine.Wait(1);
        Assert.Equal(start - 90, spinner.eulerAngles.z);
    }

    [Fact]
    public void StartGameOpensGameAndBuildsSavedLevel()
    {
        // Saved prefab index 1 picks prefabs[1], Level B.
        PlayerPrefs.SetInt("prefabCountData", 1);
        Play();
        Assert.Contains("audio: Canvas plays", output.ToString());
        Assert.True(ui.gamePanel.activeSelf);
        Assert.False(ui.mainMenuPanel.activeSelf);
        Assert.Equal("Level B", Level.gameObject.name);
        Assert.Equal(1, PlayerPrefs.GetInt("totalPlayingData"));
    }

    [Fact]
    public void WonLevelIsRankedAndNextLevelPlayed()
    {
        PlayerPrefs.SetInt("totalScoreData", 5);
        Play().GoMainPanel();
        ui.StartGame();
        // Controllers waits one second before ranking: 6 frames (0.75 s) are too few and 4 more
        // pass it. Then lwl 1 becomes 2, prefab index 0 becomes 1, the saved score 5 gains the won
        // level's 1, and building the next level counts a second play.
        Engine.Wait(0.75f);
        Assert.Equal(1, PlayerPrefs.GetInt("lwlData", 1));
        Engine.Wait(0.5f);
        Assert.Equal(2, PlayerPrefs.GetInt("lwlData"));
        Assert.Equal(1, PlayerPrefs.GetInt("prefabCountData"));
        Assert.Equal("Level B", Level.gameObject.name);
        Assert.Equal(1, PlayerPrefs.GetInt("totalSuccessGamesData"));
        Assert.Equal(6, PlayerPrefs.GetInt("totalScoreData"));
        Assert.Equal(2, PlayerPrefs.GetInt("totalPlayingData"));
    }

    [Fact]
    public void PauseStopsTime()
    {
        Play().GoPausePanel();
        Assert.Equal(0, Time.timeScale);
        Assert.True(ui.pausePanel.activeSelf);
        Assert.False(Shown(ui.gamePanel, 2));
        // Cancelling the quit panel while paused leaves time stopped, unlike the Escape test,
        // where it restores 1.
        ui.OpenQuitPanel();
        ui.CancelQuitPanel();
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ContinueShowsAdAndRunsTime()
    {
        Play().GoPausePanel();
        ui.Continue();
        Assert.Contains("interstitial shown", output.ToString());
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown(ui.gamePanel, 2));
        Assert.False(ui.pausePanel.activeSelf);
    }

    [Fact]
    public void ReplayRebuildsLevelAndCountsPlay()
    {
        Play().GoPausePanel();
        Transform old = Level;
        ui.Replay();
        Assert.Contains("interstitial shown", output.ToString());
        // Item3 (child 3) is hidden after a replay; exactly one level remains, it is a new copy,
        // and the play count goes from 1 to 2.
        Assert.False(Shown(ui.gamePanel, 3));
        Assert.Equal(1, ui.gameManager.transform.childCount);
        Assert.NotSame(old, Level);
        Assert.Equal(2, PlayerPrefs.GetInt("totalPlayingData"));
    }

    [Fact]
    public void MusicAndSoundTogglesMuteAndIcon()
    {
        Load();
        // The five sources the toggle switches: the canvas's (UIManager shares its object), the
        // camera's and the three result panels'.
        AudioSource[] sources = { ui.GetComponent<AudioSource>(), Camera.main.GetComponent<AudioSource>(),
            ui.successPanel.GetComponent<AudioSource>(), ui.failedPanel.GetComponent<AudioSource>(), ui.finishPanel.GetComponent<AudioSource>() };
        // Pause panel, Buttons, SoundButton (child 2), MutedIcon (child 1); it starts hidden.
        GameObject icon = ui.pausePanel.transform.GetChild(0).GetChild(2).GetChild(1).gameObject;
        ui.MusicAndSoundFunction();
        Assert.All(sources, source => Assert.True(source.mute));
        Assert.True(icon.activeSelf);
        ui.MusicAndSoundFunction();
        Assert.All(sources, source => Assert.False(source.mute));
        Assert.False(icon.activeSelf);
    }

    [Fact]
    public void MainMenuClosesPanelsAndRefreshesLevel()
    {
        Play().GoPausePanel();
        ui.successPanel.SetActive(true);
        // Saved after the level was built, so the menu's level label must come from PlayerPrefs at
        // the time GoMainPanel runs.
        PlayerPrefs.SetInt("lwlData", 3);
        ui.GoMainPanel();
        Assert.Contains("interstitial shown", output.ToString());
        Assert.All(new[] { ui.gamePanel, ui.successPanel, ui.pausePanel }, panel => Assert.False(panel.activeSelf));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("level 3", Label(ui.mainMenuPanel, 1).text);
        Assert.True(ui.mainMenuPanel.activeSelf);
    }

    [Fact]
    public void StatisticsShowSavedTotalsAndHideBanner()
    {
        SaveTotals(4, 9, 3, 1);
        Load().ScorePanel();
        // The frame runs the behaviours under the now active score panel before the labels are
        // read.
        Engine.Frame();
        Assert.Contains("banner hidden", output.ToString());
        Assert.Equal("TOTAL PLAY\n4", Label(ui.scorePanel, 0).text);
        Assert.Equal("SCORE\n9", Label(ui.scorePanel, 1).text);
        Assert.Equal("TOTAL SUCCES\n3", Label(ui.scorePanel, 2).text);
        Assert.Equal("TOTAL FAILED\n1", Label(ui.scorePanel, 3).text);
        ui.ExitScorePanel();
        Assert.False(ui.scorePanel.activeSelf);
        // ExitScorePanel shows the banner just before the interstitial, with no output between
        // them.
        Assert.Contains("banner shown\ninterstitial shown", output.ToString());
    }

    /// <summary>
    /// Rows pin thresholds by neighbours: 99 plays give rank 0 and 100 give 1; 60 wins give rank 0
    /// while 61, 111 and 161 give 1, 2 and 3. The saved score is 0, yet its label takes the play
    /// rank in every row.
    /// </summary>
    [Theory]
    [InlineData(99, 60, 30, 0, 0, 0)]
    [InlineData(100, 21, 10, 1, 1, 0)]
    [InlineData(500, 61, 10, 2, 2, 1)]
    [InlineData(1000, 111, 10, 3, 3, 2)]
    [InlineData(1000, 161, 10, 3, 3, 3)]
    public void ScoreColourRanks(int plays, int wins, int losses, int playRank, int scoreRank, int winRank)
    {
        Color32[] ranks = { black, blue, orange, green };
        SaveTotals(plays, 0, wins, losses);
        Load().ScorePanel();
        Engine.Frame();
        Assert.Equal(ranks[playRank], Label(ui.scorePanel, 0).color);
        Assert.Equal(ranks[scoreRank], Label(ui.scorePanel, 1).color);
        Assert.Equal(ranks[winRank], Label(ui.scorePanel, 2).color);
    }

    [Fact]
    public void ResetKeepsTotalsAndRebuildsFirstLevelUncounted()
    {
        PlayerPrefs.SetInt("lwlData", 5);
        PlayerPrefs.SetInt("prefabCountData", 1);
        PlayerPrefs.SetInt("lwlCountData", 3);
        SaveTotals(4, 40000, 3, 1);
        Play();
        // Zeroed so that Reset's return to 50 can be seen.
        Root.globalSpeed = 0;
        ui.Reset();
        Assert.Equal((1, 0, 1, 50f), (ui.gameManager.lwl, ui.gameManager.prefabCount, ui.gameManager.lwlCount, Root.globalSpeed));
        Assert.Equal(1, PlayerPrefs.GetInt("lwlData", 1));
        Assert.Equal("level 1", Label(ui.mainMenuPanel, 1).text);
        Assert.False(Shown(ui.gamePanel, 3));
        Assert.Equal("Level A", Level.gameObject.name);
        // Plays read 5 because Play counted one over the 4 saved and the reset's rebuild counts
        // none; the other totals are untouched.
        Assert.Equal(new[] { 5, 40000, 3, 1 }, new[] { PlayerPrefs.GetInt("totalPlayingData"), PlayerPrefs.GetInt("totalScoreData"),
            PlayerPrefs.GetInt("totalSuccessGamesData"), PlayerPrefs.GetInt("totalFailedGamesData") });
    }

    [Fact]
    public void EscapeOpensQuitPanelThatCancelsOrQuits()
    {
        Load();
        // A key press lasts one frame: Frame clears keyDown at its end, after Update has read it.
        Engine.keyDown = KeyCode.Escape;
        Engine.Frame();
        Assert.True(ui.quitPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        ui.CancelQuitPanel();
        Assert.False(ui.quitPanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        ui.QuitGame();
        Assert.True(Engine.quit);
        Assert.Contains("application quits", output.ToString());
    }

    [Fact]
    public void RateOpensStorePage()
    {
        Load().RateApp();
        Assert.Contains("opens market://details?id=com.GARDERA.Root", output.ToString());
    }

    [Fact]
    public void ShareStartsChooserAfterFrameEnds()
    {
        // ShareApp waits for the end of a frame, which Frame steps last, so nothing starts yet;
        // the expected text is the Android stub's record of the intent's calls.
        Load().ShareApp();
        Assert.DoesNotContain("starts", output.ToString());
        Engine.Frame();
        Assert.Contains("currentActivity starts android.content.Intent.createChooser(android.content.Intent { setAction(android.content.Intent.ACTION_SEND), setType(text/plain), "
            + "putExtra(android.content.Intent.EXTRA_SUBJECT, Enjoy this free game! Challenge yourself and your friends.), "
            + "putExtra(android.content.Intent.EXTRA_TEXT, https://play.google.com/store/apps/details?id=com.GARDERA.Root) }, Share Via)", output.ToString());
    }

    [Fact]
    public void BannerLoadsAtBottomForTestDevices()
    {
        Load();
        Assert.Contains("banner YOUR_BANNER_AD_UNIT_ID loaded: SmartBanner at Bottom, test devices SIMULATOR, YOUR_TEST_DEVICE_ID", output.ToString());
    }

    [Fact]
    public void InterstitialIsReloadedAfterClosing()
    {
        const string loaded = "interstitial YOUR_INTERSTITIAL_AD_UNIT_ID loaded, test devices SIMULATOR, YOUR_TEST_DEVICE_ID\n";
        Load();
        // Right after Load, the load line is the last interstitial output.
        Assert.Equal(loaded, output.ToString().Substring(output.ToString().IndexOf("interstitial")));
        ui.ExitScorePanel();
        // The ad stub raises AdClosed inside Show, so the destroy and the fresh load print before
        // the Canvas audio.
        Assert.EndsWith("interstitial shown\ninterstitial closed by the player\ninterstitial destroyed\n" + loaded + "audio: Canvas plays\n", output.ToString());
    }

    [Fact]
    public void StartGameBranches()
    {
        // Saved level 500 sends StartGame to the finish panel instead of a level.
        PlayerPrefs.SetInt("lwlData", 500);
        Load().StartGame();
        Assert.True(ui.finishPanel.activeSelf);
        Assert.False(ui.gamePanel.activeSelf);
        Assert.False(ui.mainMenuPanel.activeSelf);

        Engine.Reset();
        // Level B ends in a Root piece: after 2 s only a log line appears and the saved level
        // stays 1.
        PlayerPrefs.SetInt("prefabCountData", 1);
        Play().GoMainPanel();
        ui.StartGame();
        Engine.Wait(2);
        Assert.Contains("Prefabın son child componenti var", output.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("lwlData", 1));

        Engine.Reset();
        Play().GoMainPanel();
        // Level A without permission: no advance and no counted win.
        Level.GetComponent<Controllers>().nextLevelPermission = false;
        ui.StartGame();
        Engine.Wait(2);
        Assert.Equal(1, PlayerPrefs.GetInt("lwlData", 1));
        Assert.Equal(0, PlayerPrefs.GetInt("totalSuccessGamesData"));

        Engine.Reset();
        PlayerPrefs.SetInt("prefabCountData", 1);
        Load();
        // Swapped before StartGame and the frame that runs GameManager's Start, so index 1 builds
        // Level A; winning wraps the index to (1 + 1) % 2 = 0, which is now Level B.
        ui.gameManager.prefabs = new[] { ui.gameManager.prefabs[1], ui.gameManager.prefabs[0] };
        ui.StartGame();
        Engine.Frame();
        ui.GoMainPanel();
        ui.StartGame();
        Engine.Wait(2);
        Assert.Equal(0, PlayerPrefs.GetInt("prefabCountData", 1));
        Assert.Equal("Level B", Level.gameObject.name);
    }

    [Fact]
    public void PauseIsBlockedWithoutPermission()
    {
        // With PausedPermission false, pausing does nothing: time runs, the pause panel stays
        // hidden and the pause button stays shown.
        Play().PausedPermission = false;
        ui.GoPausePanel();
        Assert.Equal(1, Time.timeScale);
        Assert.False(ui.pausePanel.activeSelf);
        Assert.True(Shown(ui.gamePanel, 2));
    }
}
