/*
 * Checks the menu's high-score text and its buttons. Each Play.Load gives the test its own fresh
 * PlayerPrefs file, while Play.Reload keeps that file, so a stored score carries across scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuShowsTheStoredHighScoreOrZero()
    {
        Play.Load("Menu");
        Assert.Equal("0", Play.Find<Text>().text);
        PlayerPrefs.SetInt("HighScore", 42);
        Play.Reload("Menu");
        Assert.Equal("42", Play.Find<Text>().text);
    }

    [Fact]
    public void StartLoadsTheGameAtNormalSpeedAndQuitEndsIt()
    {
        Play.Load("Menu");
        // Time scale is zeroed first, so reading 1 afterwards shows that GameStart restores normal
        // speed.
        Time.timeScale = 0;
        Scenes.buttons.GameStart();
        Engine.Step();
        Assert.Equal("StartScene", Engine.scene);
        Assert.Equal(1, Time.timeScale);
        Scenes.buttons.QuitGame();
        Assert.True(Engine.quit);
    }

    [Fact]
    public void AHigherScoreIsSavedWhenTheGameQuitsAndShownOnTheMenu()
    {
        Play.Load("StartScene");
        Play.Ship.GetComponent<PlayerScore>().AddScore(30);
        // With no score stored in the fresh prefs, quitting from the game must store 30.
        Scenes.buttons.QuitGame();
        Play.Reload("Menu");
        Assert.Equal("30", Play.Find<Text>().text);
    }

    [Fact]
    public void AScoreBelowTheStoredOneIsNotSavedOnASceneChange()
    {
        Play.Load("Menu");
        PlayerPrefs.SetInt("HighScore", 30);
        // The 20 scored in the game is below the stored 30, so the menu must still show 30.
        Play.Reload("StartScene");
        Play.Ship.GetComponent<PlayerScore>().AddScore(20);
        Play.Reload("Menu");
        Assert.Equal("30", Play.Find<Text>().text);
    }
}
