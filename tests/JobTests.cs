/*
 * Tests drive the game by sending lines to Host.Press, as the console loop does, and then read the
 * result from Host.Show, the static GameInformation.FMoney and PlayerPrefs. Before each test, the
 * constructor clears the save, registers the scenes again and loads the main menu. A random reward
 * or price is checked by finding which tier's message is shown and then checking that the change
 * in coins falls within that tier's bounds.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The jobs, played through the host's own scenes and buttons. They share static state and the PlayerPrefs
// folder, so they stay in one class, which xunit runs one test at a time, each from an empty save.
public class JobTests
{
    /// <summary>
    /// Each tier pairs a popup message fragment with the inclusive bounds that Assert.InRange
    /// applies to the coin change.
    /// </summary>
    static readonly (string Message, int Min, int Max)[] wins = { ("rats", 1, 99), ("beasts", 101, 499), ("mighty foe", 501, 999) };
    static readonly (string Message, int Min, int Max)[] buys = { ("Of little value", 1, 99), ("shiny", 101, 499), ("amazing", 501, 999) };
    /// <summary>
    /// Set through the quitting handler the constructor adds, so a test can see that
    /// Application.Quit ran.
    /// </summary>
    bool quit;

    public JobTests()
    {
        // With the folder gone, every PlayerPrefs key reads as "" or 0, so no save exists.
        if (Directory.Exists("PlayerPrefs")) Directory.Delete("PlayerPrefs", true);
        Application.quitting += () => quit = true;
        Host.Register();
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>
    /// Presses the lines in order, as if typed one per line.
    /// </summary>
    static void Press(params string[] lines)
    {
        foreach (var line in lines) Host.Press(line);
    }

    [Fact]
    public void NewGameWaitsForANameThenOverwritesTheSave()
    {
        PlayerPrefs.SetInt("FMONEY", 50);
        Press("NewGame", "StartGame");
        Assert.Contains("Name: Please enter name", Host.Show());
        Press("StartGame");
        Assert.Equal("NewGameScreen", Host.Scene);
        // "Ann" names no button, so Host.Press types it into the name field.
        Press("Ann", "StartGame");
        Assert.Equal("Town", Host.Scene);
        Assert.Contains("Ann", Host.Show());
        Assert.Contains("Koid: 0", Host.Show());
        Assert.Equal(("Ann", 0), (PlayerPrefs.GetString("USERNAME"), PlayerPrefs.GetInt("FMONEY")));
    }

    [Fact]
    public void LoadGameShowsTheSaveOrSaysThereIsNone()
    {
        Press("LoadGame");
        Assert.Contains("No save found. Please start a new game.", Host.Show());
        Press("PUHide");
        Assert.DoesNotContain("No save found", Host.Show());
        PlayerPrefs.SetString("USERNAME", "Bo");
        PlayerPrefs.SetInt("FMONEY", 42);
        Press("LoadGame");
        Assert.Equal("Town", Host.Scene);
        Assert.Contains("Bo", Host.Show());
        Assert.Contains("Koid: 42", Host.Show());
    }

    [Fact]
    public void WinningAFightAddsCoinsInTheTiersRange()
    {
        Press("NewGame", "Ann", "StartGame");
        for (var i = 0; i < 30; i++)
        {
            var before = GameInformation.FMoney;
            Press("WinAFight");
            // Single fails unless exactly one tier's message is shown.
            var tier = wins.Single(w => Host.Show().Contains(w.Message));
            Assert.InRange(GameInformation.FMoney - before, tier.Min, tier.Max);
            Assert.Contains("Koid: " + GameInformation.FMoney, Host.Show());
            Press("PUHide");
            Assert.DoesNotContain(tier.Message, Host.Show());
        }
    }

    [Fact]
    public void BuyingIsRefusedWithoutCoinsAndElseSpendsTheTiersAmount()
    {
        Press("NewGame", "Ann", "StartGame", "BuySomething");
        Assert.Contains("cannot afford", Host.Show());
        Assert.Equal(0, GameInformation.FMoney);
        // The balance must cover 30 buys of at most 999 each, which is 29970 coins.
        GameInformation.FMoney = 100000;
        for (var i = 0; i < 30; i++)
        {
            var before = GameInformation.FMoney;
            Press("BuySomething");
            var tier = buys.Single(b => Host.Show().Contains(b.Message));
            Assert.InRange(before - GameInformation.FMoney, tier.Min, tier.Max);
        }
    }

    [Fact]
    public void SaveAndQuitKeepsTheNameAndCoinsAndQuitGameEnds()
    {
        Press("NewGame", "Ann", "StartGame", "WinAFight", "SaveAndQuit");
        Assert.True(quit);
        // A nonzero balance shows that FMONEY was really written and is not just the default 0 of
        // a missing key.
        Assert.NotEqual(0, GameInformation.FMoney);
        Assert.Equal(("Ann", GameInformation.FMoney), (PlayerPrefs.GetString("USERNAME"), PlayerPrefs.GetInt("FMONEY")));
        // Reset so that the next assert sees only the quit from QuitGame.
        quit = false;
        SceneManager.LoadScene("MainMenu");
        Press("QuitGame");
        Assert.True(quit);
    }
}
