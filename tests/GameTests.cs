/*
 * Drives the game end to end by typing lines into Program.Enter, then checks the printed screens,
 * timeScale, static counters and stored level keys. The constructor clears the static game flags,
 * saves every level key as 0 to the prefs file and reboots, so each test opens on scene 0 with no
 * level unlocked. Type keeps only the text printed for one line, and Names drops a screen's "scene
 * n: " prefix. Screen takes the last screen printed, and OpenLevel chains the menu, vehicle and
 * level buttons.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one class, so the tests run one at a time. Each starts the game
// at the main menu with no level stored and types its lines as a player would.
public class GameTests
{
    const string Store = "OpenURL https://play.google.com/store/apps/developer?id=Sample+Games";
    const string Ad = "interstitial ad asked for";
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        vehicalselection.counter = 0;
        levelselection.counter = 0;
        levelopend.MissionComplete = false;
        levelopend.GameOverTrigger = false;
        Time.timeScale = 1;
        for (var n = 1; n <= 10; n++)
        {
            PlayerPrefs.SetInt("level" + n, 0);
        }
        // Save must come before Start, because Boot reloads the keys from the file and only saved
        // values survive.
        PlayerPrefs.Save();
        Console.SetOut(output);
        Program.Start();
    }

    /// <summary>
    /// The lines printed for one typed line.
    /// </summary>
    string[] Type(string line)
    {
        // The writer holds the whole test's output, so marking its length first lets Substring
        // keep only this line's text.
        var before = output.ToString().Length;
        Program.Enter(line);
        return output.ToString().Substring(before).Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// The active objects of a printed screen.
    /// </summary>
    static string[] Names(string screen)
    {
        // For "scene 2: a, b" this skips past the first ": " and yields a and b; a moved object's
        // "(0 0 10) y 0" has no ": ", so it stays one entry.
        return screen.Substring(screen.IndexOf(": ") + 2).Split(", ");
    }

    string[] Screen(string line)
    {
        // The last line is used because an ad or OpenURL line can come first, and a scene change
        // prints the old scene's frame before the new one.
        return Names(Type(line)[^1]);
    }

    string[] OpenLevel(string number)
    {
        Type("OnClickPlay");
        Type("OnClickSelect");
        return Screen("button " + number);
    }

    [Fact]
    public void MainMenu()
    {
        Assert.Equal(Store, Type("OnClickRate")[0]);
        Assert.Equal(Store, Type("OnClickMore")[0]);
        Assert.Equal("scene 1: vehicalselection, veichles[0]", Type("OnClickPlay")[^1]);

        var before = output.ToString().Length;
        // Main reboots to scene 0 and prints one screen, and OnClickExit's frame prints the
        // second. The loop checks Application.quitting before each read, so OnClickPlay is
        // expected never to run.
        Console.SetIn(new StringReader("OnClickExit\nOnClickPlay\n"));
        Program.Main();
        Assert.Equal("scene 0: mainmenu\nscene 0: mainmenu\n", output.ToString().Substring(before));
    }

    [Fact]
    public void VehicleSelection()
    {
        Type("OnClickPlay");
        Assert.Equal(new[] { "vehicalselection", "veichles[2]" }, Screen("OnclickLeftRight back"));
        Assert.Equal(new[] { "vehicalselection", "veichles[0]" }, Screen("OnclickLeftRight next"));
        Assert.Equal(new[] { "vehicalselection", "veichles[1]" }, Screen("OnclickLeftRight next"));
        Assert.Equal(new[] { "vehicalselection", "veichles[1]" }, Screen("OnclickLeftRight up"));
        // The earlier lines ran zero-second frames, so nothing turned; two seconds of game time
        // are expected to turn the shown model to a Y angle of 50.
        Assert.Equal(new[] { "vehicalselection", "veichles[1] (0 0 0) y 50" }, Screen("wait 2"));

        Assert.StartsWith("scene 2: ", Type("OnClickSelect")[^1]);
        Assert.Equal(1, vehicalselection.counter);
        Assert.Equal(new[] { "vehicalselection", "veichles[1]" }, Screen("OnClickBack"));
        Assert.Equal("scene 0: mainmenu", Type("OnClickBack")[^1]);
    }

    [Fact]
    public void LevelSelection()
    {
        Type("OnClickPlay");
        Type("OnClickSelect");
        // There are only ten levels, so level 11 is expected to give a single frame on scene 2 and
        // to leave the counter unchanged.
        var other = Type("button 11");
        Assert.Single(other);
        Assert.StartsWith("scene 2: levelselection, locks[0]", other[0]);
        Assert.Equal(0, levelselection.counter);
        Assert.StartsWith("scene 1: ", Type("OnClickBack")[^1]);

        Type("OnClickSelect");
        var opening = Type("button 10");
        Assert.Contains("Loading", Names(opening[0]));
        Assert.StartsWith("scene 3: ", opening[1]);
        Assert.Contains("Level[9]", Names(opening[1]));
    }

    [Fact]
    public void Unlocking()
    {
        PlayerPrefs.SetInt("level3", 3);
        PlayerPrefs.SetInt("level5", 4);
        PlayerPrefs.Save();
        // Because this is set after Save, level7 is dropped when Start reloads the file. Only
        // locks[2] is expected to be hidden, while level5 holding 4 leaves locks[4] shown.
        PlayerPrefs.SetInt("level7", 7);
        Program.Start();

        Type("OnClickPlay");
        Assert.Equal(new[] { "levelselection", "locks[0]", "locks[1]", "locks[3]", "locks[4]", "locks[5]", "locks[6]", "locks[7]", "locks[8]", "locks[9]" },
            Screen("OnClickSelect"));
    }

    [Fact]
    public void LevelStarts()
    {
        Type("OnClickPlay");
        Type("OnclickLeftRight back");
        Type("OnClickSelect");
        // Going back from veichles[0] wraps to 2, so cars[2] is cloned at carpos1's (0 0 10), and
        // button 4 shows Level[3].
        Assert.Equal(new[] { "levelopend", "GameplayPanel", "Nextbtn", "Level[3]", "carpos1 (0 0 10) y 0", "mission", "Finish", "cars[2](Clone) (0 0 10) y 0" },
            Screen("button 4"));
    }

    [Fact]
    public void MissionComplete()
    {
        OpenLevel("1");
        var hit = Type("hit mission");
        Assert.Equal(Ad, hit[0]);
        Assert.Contains("levelCompletePanal", Names(hit[1]));
        Assert.DoesNotContain("GameplayPanel", Names(hit[1]));

        Type("hit mission");
        Assert.DoesNotContain("levelFailedPanal", Screen("hit Finish"));
        var locks = Screen("OnClickNext");
        Assert.Equal(2, PlayerPrefs.GetInt("level2"));
        Assert.DoesNotContain("locks[1]", locks);
        Assert.Contains("locks[2]", locks);

        Type("button 10");
        Assert.DoesNotContain("Nextbtn", Screen("hit mission"));
        Assert.Contains("Level[9]", Screen("OnClickRestart"));
    }

    [Fact]
    public void MissionFailed()
    {
        OpenLevel("2");
        var hit = Type("hit Finish");
        Assert.Equal(Ad, hit[0]);
        Assert.Contains("levelFailedPanal", Names(hit[1]));
        Assert.DoesNotContain("levelCompletePanal", Names(hit[1]));
        Assert.DoesNotContain("GameplayPanel", Names(hit[1]));
        Assert.DoesNotContain("levelCompletePanal", Screen("hit mission"));
    }

    [Fact]
    public void PauseResumeRestartAndMainMenu()
    {
        OpenLevel("2");
        var paused = Screen("OnClickPause");
        Assert.Equal(0.000001f, Time.timeScale);
        Assert.Contains("pausePanel", paused);
        Assert.DoesNotContain("GameplayPanel", paused);

        var resumed = Screen("OnClickResume");
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("GameplayPanel", resumed);
        Assert.DoesNotContain("pausePanel", resumed);

        Type("hit Finish");
        var restarted = Screen("OnClickRestart");
        Assert.Contains("Level[1]", restarted);
        Assert.Contains("GameplayPanel", restarted);
        Assert.DoesNotContain("levelFailedPanal", restarted);

        Type("OnClickPause");
        var menu = Type("OnClickMainmenu");
        Assert.Equal(Ad, menu[0]);
        Assert.Equal("scene 0: mainmenu", menu[^1]);
        // Going to the main menu is expected to restore full time scale, even though the game was
        // paused.
        Assert.Equal(1, Time.timeScale);
    }
}
