/*
 * Tests for the main menu. They check that the saved Score and XP are shown, that watching the
 * reward video adds to the score, and that Next opens level selection. They also cover scene 2
 * being locked behind the Snow preference, Store navigation switching the panels, and the volume
 * slider staying in step with AudioListener and the saved preference across MainMenu and
 * Game_play.
 */
using UnityEngine;
using Xunit;

// The main menu.
public class MainMenuTests : Fresh
{
    [Fact]
    public void TheMenuShowsTheSavedTotalsAndTheRewardAndNextOpensLevelSelection()
    {
        PlayerPrefs.SetInt("Score", 1200);
        PlayerPrefs.SetInt("XP", 40);
        Open("MainMenu");
        MainMenuHandler menu = Scenes.menu;
        Assert.Equal("1200", menu.Score.text);
        Assert.Equal("40", menu.XP.text);

        // The reward raises the shown score from 1200 to 1700, that is by 500, once a frame has
        // passed.
        menu.ifVideoWatched();
        Engine.Frame();
        Assert.Equal("1700", menu.Score.text);

        menu.Next();
        Engine.Frame();
        Assert.Equal("LevelSelection", ActiveScene);
    }

    [Fact]
    public void SceneTwoStaysLockedUntilSnowIsSetAndOtherScenesAlwaysLoad()
    {
        Open("MainMenu");
        // Without the Snow preference, scene 2 must not load, and Scene must stay unwritten, which
        // the -1 default shows.
        Scenes.menu.SelectScene(2);
        Engine.Frame();
        Assert.Equal("MainMenu", ActiveScene);
        Assert.Equal(-1, PlayerPrefs.GetInt("Scene", -1));

        PlayerPrefs.SetInt("Snow", 1);
        Scenes.menu.SelectScene(2);
        Engine.Frame();
        Assert.Equal("LevelSelection", ActiveScene);
        Assert.Equal(2, PlayerPrefs.GetInt("Scene"));

        // Snow is cleared again to show that scene 1 loads whatever that preference holds.
        PlayerPrefs.SetInt("Snow", 0);
        Open("MainMenu");
        Scenes.menu.SelectScene(1);
        Engine.Frame();
        Assert.Equal("LevelSelection", ActiveScene);
        Assert.Equal(1, PlayerPrefs.GetInt("Scene"));
    }

    [Fact]
    public void NavigatingBackFromTheStoreRestoresThePanels()
    {
        Open("MainMenu");
        MainMenuHandler menu = Scenes.menu;
        menu.Store();
        Assert.True(menu.StorePanel.activeSelf && menu.Guns.activeSelf && menu.inAPP.activeSelf && menu.NavStore.activeSelf);
        Assert.False(menu.MainMenu.activeSelf || menu.NextButton.activeSelf);

        // Navigation("store") undoes Store(): the four store objects are hidden and the menu and
        // the Next button come back.
        menu.Navigation("store");
        Assert.False(menu.StorePanel.activeSelf || menu.Guns.activeSelf || menu.inAPP.activeSelf || menu.NavStore.activeSelf);
        Assert.True(menu.MainMenu.activeSelf && menu.NextButton.activeSelf);
    }

    [Fact]
    public void TheVolumeSliderReachesTheListenerAndKeepsItsFractionAcrossScenes()
    {
        Open("MainMenu");
        Assert.Equal(1, AudioListener.volume);
        // The -1 default shows that opening the menu wrote volume 1 to the preference.
        Assert.Equal(1, PlayerPrefs.GetFloat("volume", -1));

        // A slider change reaches the listener after one frame. Game_play is opened with
        // CurrentLevel set to 1, and its slider is expected to start at the same 0.5.
        Scenes.menu.sound.value = 0.5f;
        Engine.Frame();
        Assert.Equal(0.5f, AudioListener.volume);
        PlayerPrefs.SetInt("CurrentLevel", 1);
        Open("Game_play");
        Assert.Equal(0.5f, Scenes.game.sound.value);

        // A change made in Game_play must carry back to the menu's slider and to the listener.
        Scenes.game.sound.value = 0.25f;
        Engine.Frame();
        Open("MainMenu");
        Assert.Equal(0.25f, Scenes.menu.sound.value);
        Assert.Equal(0.25f, AudioListener.volume);
    }
}
