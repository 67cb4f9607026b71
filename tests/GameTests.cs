/*
 * Drives Scene with the same commands the console accepts and checks the screen line, the captured
 * console output and the saved PlayerPrefs. The constructor deletes the prefs file and redirects
 * Console, so each test starts from defaults and can assert the printed ad, URL, Android and error
 * lines. The tests share static state, so they run one at a time. Shows reads the object names
 * from a screen line.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// PlayerPrefs, GamePlay's flags and the console are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        // Must run before any Scene is built, because Start reads the saved mission and countdown
        // state.
        PlayerPrefs.DeleteAll();
        Console.SetOut(log);
    }

    /// <summary>
    /// Padding both sides with spaces makes the match exact, so "mission1" does not match
    /// "mission10"; the trailing space added here lets the last name match.
    /// </summary>
    static bool Shows(string screen, string name)
    {
        return (screen.Split('|')[0] + " ").Contains(" " + name + " ");
    }

    [Fact]
    public void StartRequestsAdsAndSwitchesOnTheSavedMission()
    {
        // Saved before the Scene is built so that Start reads the value.
        PlayerPrefs.SetInt("missionUnlock", 3);
        var screen = new Scene().Screen();
        Assert.Contains("Ad: banner requested", log.ToString());
        Assert.Contains("Ad: interstitial requested", log.ToString());
        Assert.True(Shows(screen, "mission3") && !Shows(screen, "mission0"));
        Assert.True(Shows(screen, "startButton") && !Shows(screen, "timerPannel"));
    }

    [Fact]
    public void MenuButtonsSwitchPanelsAndOpenUrls()
    {
        var scene = new Scene();
        Assert.True(Shows(scene.Run("btnStart"), "missionPannel"));
        // These flags are static on GamePlay, so they carry over between scenes and tests.
        Assert.True(GamePlay.islevelpannel && !GamePlay.ismainpannel && !GamePlay.isuploadPannel);
        var screen = scene.Run("btnSendAvedance");
        Assert.True(Shows(screen, "sendEvedancePannel") && !Shows(screen, "missionPannel"));
        Assert.True(GamePlay.isuploadPannel && !GamePlay.islevelpannel && !GamePlay.ismainpannel);
        screen = scene.Run("btnbackUpload");
        Assert.True(Shows(screen, "missionPannel") && !Shows(screen, "sendEvedancePannel"));
        Assert.False(Shows(scene.Run("btnbackLevelSelection"), "missionPannel"));
        Assert.True(Shows(scene.Run("btnFacebook"), "share"));
        scene.Run("btnRateUs");
        scene.Run("btnMoreFun");
        // The first URL is built from the bundleIdentifier that Scene sets.
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.dailychallenge", log.ToString());
        Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=example-developer", log.ToString());
    }

    [Fact]
    public void BackKeyGoesFromUploadToMissionsToMenuThenQuits()
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        // The handler is removed at the end so quits in later tests do not write to this test's
        // local.
        Application.quitting += onQuit;
        var scene = new Scene();
        scene.Run("btnStart");
        scene.Run("btnSendAvedance");
        var screen = scene.Run("escape");
        Assert.True(Shows(screen, "missionPannel") && !Shows(screen, "sendEvedancePannel"));
        Assert.False(Shows(scene.Run("escape"), "missionPannel"));
        Assert.True(GamePlay.ismainpannel && !quit);
        // At the main menu, a third Escape quits the application.
        scene.Run("escape");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void DailyTaskShowsTheSavedMissionAndKeepsItForALevelOutOfRange()
    {
        PlayerPrefs.SetInt("missionUnlock", 6);
        var scene = new Scene();
        // A saved value of 6 shows as task 7.
        Assert.Contains("task 7 #Take a selfie with a Goat", scene.Screen());
        // Level 16 is past mission15, and the text already shown is kept.
        scene.taskDetail.setLevelDetail(16);
        Assert.Contains("task 7 #Take a selfie with a Goat", scene.Screen());
    }

    [Fact]
    public void CountdownIsResumedAfterARestartAndEndsAtZero()
    {
        var scene = new Scene();
        scene.Run("timer");
        // One second off a 24-hour countdown.
        Assert.Contains("timer 23:59:59", scene.Run("wait 1"));
        var restarted = new Scene();
        // The new Scene reads the saved countdown, so it starts with the menu hidden and the timer
        // shown.
        var screen = restarted.Screen();
        Assert.True(!Shows(screen, "mainMenu") && !Shows(screen, "startButton") && Shows(screen, "timerPannel"));
        // Only the prefix is compared, so any of 23:59:50 to 23:59:59 passes.
        Assert.Contains("timer 23:59:5", restarted.Run("wait 1"));
        // More than the time left, so the countdown reaches zero in this frame.
        restarted.Run("wait 86400");
        restarted.Run("wait 0"); // the flag clears one frame after zero; GamePlay reads it the next
        screen = restarted.Run("wait 0");
        Assert.Equal(0, PlayerPrefs.GetInt("isTimeStartToUnlock"));
        Assert.True(Shows(screen, "mainMenu") && Shows(screen, "startButton") && !Shows(screen, "timerPannel"));
    }

    [Fact]
    public void DeadlinePassedWhileClosedEndsTheCountdownOnTheFirstFrame()
    {
        // A deadline one minute in the past, saved as DateTime.ToBinary text, with the countdown
        // marked as running.
        PlayerPrefs.SetString("nextLevelTime", DateTime.Now.AddMinutes(-1).ToBinary().ToString());
        PlayerPrefs.SetInt("isTimeStartToUnlock", 1);
        var scene = new Scene();
        Assert.False(Shows(scene.Screen(), "mainMenu"));
        Assert.True(Shows(scene.Run("wait 0"), "mainMenu"));
        Assert.Equal(0, PlayerPrefs.GetInt("isTimeStartToUnlock"));
    }

    [Fact]
    public void TimerTurnsRedAtSixSecondsLeft()
    {
        var scene = new Scene();
        scene.Run("timer");
        // 86400 - 86393 leaves 7 seconds, so the colour is not red yet; the next second leaves 6.
        scene.Run("wait 86393");
        Assert.NotEqual(Color.red, scene.timer.style.normal.textColor);
        scene.Run("wait 1");
        Assert.Equal(Color.red, scene.timer.style.normal.textColor);
    }

    [Fact]
    public void PickedPhotoIsShownThenTheSharePanelsOpen()
    {
        var path = Path.GetTempFileName();
        // 18 header bytes plus 3 × 2 pixels at 3 bytes each, 36 bytes in all.
        var tga = new byte[18 + 3 * 2 * 3];
        tga[2] = 2; tga[12] = 3; tga[14] = 2; tga[16] = 24; // uncompressed 24-bit TGA, 3x2
        File.WriteAllBytes(path, tga);
        var scene = new Scene();
        scene.Run("btnStart");
        scene.Run("btnSendAvedance");
        scene.Run("picker");
        Assert.Contains("Android: com.kakeragames.unimgpicker.Picker show \"Select Image\" \"unimgpicker\" 1024", log.ToString());
        var screen = scene.Run("pick " + path);
        // Safe to delete here, because WWW reads the file during the pick frame.
        File.Delete(path);
        Assert.EndsWith("photo 3x2", screen);
        Assert.True(Shows(screen, "confirmPannel") && !Shows(screen, "pickerButton"));
        screen = scene.Run("ok");
        Assert.True(Shows(screen, "SharePannel") && Shows(screen, "share"));
        Assert.True(!Shows(screen, "confirmPannel") && !Shows(screen, "browerPannel"));
    }

    [Fact]
    public void PathThatIsNoImageIsLoggedAndThePanelsStillSwitch()
    {
        // The file cannot be read, so WWW sets its error and keeps the 8x8 blank texture.
        var screen = new Scene().Run("pick /no/such/photo.png");
        Assert.Contains("Error: Failed to load texture url:file:///no/such/photo.png", log.ToString());
        Assert.EndsWith("photo 8x8", screen);
        Assert.True(Shows(screen, "confirmPannel") && !Shows(screen, "pickerButton"));
    }
}
