/*
 * Drives the Game_play scene built by the example's scene builders. Play stores the chosen level
 * in PlayerPrefs, opens the scene and dismisses the mission screen. Each test then sets one of the
 * static flags the gameplay scripts read and runs frames to watch the screens change. Fresh clears
 * PlayerPrefs and those flags before every test, so a setting reaches the scripts only if it is
 * made before Open. One test opens LevelSelection first, so that LevelManger.ins, which Restart
 * clears, is set by the time the test reads it.
 */
using UnityEngine;
using Xunit;

// The gameplay screen and the level's result.
public class GamePlayTests : Fresh
{
    /// <summary>
    /// Leaves the scene where play begins: the mission screen has been dismissed and time runs
    /// again, so flags set afterwards take effect on later frames.
    /// </summary>
    static void Play(int level)
    {
        PlayerPrefs.SetInt("CurrentLevel", level);
        PlayerPrefs.SetInt("Complete", level);
        Open("Game_play");
        Scenes.levelHandler.Ok();
    }

    [Fact]
    public void TheChosenLevelWaitsBehindTheMissionAndPauses()
    {
        PlayerPrefs.SetInt("Score", 300);
        PlayerPrefs.SetInt("XP", 20);
        PlayerPrefs.SetInt("CurrentLevel", 2);
        Open("Game_play");
        LevelHandler handler = Scenes.levelHandler;
        Assert.True(Scenes.game.levels[1].activeSelf);
        Assert.False(Scenes.game.levels[0].activeSelf);
        Assert.Equal("300", Scenes.game.Score.text);
        Assert.Equal("20", Scenes.game.XP.text);
        Assert.Equal(0, Time.timeScale);
        Assert.False(handler.AS_ActionCamera.activeSelf);

        handler.Ok();
        Assert.Equal(1, Time.timeScale);
        Assert.False(handler.MissionCanvas.activeSelf);
        Assert.True(handler.AS_ActionCamera.activeSelf);

        handler.pause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(handler.pauseCanvas.activeSelf);
        handler.Resume();
        Assert.Equal(1, Time.timeScale);
        Assert.False(handler.pauseCanvas.activeSelf);
    }

    [Fact]
    public void CompletionShowsTheResultAfterTwoAndAHalfSecondsAndNextUnlocksTheNextLevel()
    {
        Open("LevelSelection");
        Play(9);
        gamegenerator game = Scenes.game;
        Levelresult.LevelCompleted = true;
        // The result shows at about 2.5 seconds: after 2.3 seconds of frames it is still hidden,
        // and 0.3 more, 2.6 in all, show it.
        Engine.Run(2.3f);
        Assert.False(game.ResultComplete.activeSelf);
        Engine.Run(0.3f);
        Assert.True(game.ResultComplete.activeSelf && game.Canvasresult.activeSelf);
        Assert.True(game.Animals[3].activeSelf);
        Assert.True(game.SnowPanel.activeSelf);

        game.Next();
        Engine.Frame();
        Assert.Equal("LevelSelection", ActiveScene);
        // Levels is indexed from 0, so Levels[9] is level 10, opened by finishing level 9, whose
        // three stars sit in Stars[8].
        Assert.True(LevelManger.ins.Levels[9]);
        Assert.Equal(3, LevelManger.ins.Stars[8]);
    }

    [Fact]
    public void FailureShowsTheFailedScreenAtOnceWithTheAnimalOfSceneTwo()
    {
        PlayerPrefs.SetInt("Scene", 2);
        PlayerPrefs.SetInt("CLXP", 70);
        Play(12);
        gamegenerator game = Scenes.game;
        Levelresult.LevelFailed = true;
        // Unlike completion, failure shows on the very next frame, with no delay.
        Engine.Frame();
        Assert.True(game.ResultFailed.activeSelf && game.Canvasresult.activeSelf);
        Assert.False(game.levels[11].activeSelf);
        Assert.False(game.NextButton.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("CLXP"));
        Assert.True(game.Animals[4].activeSelf);
    }

    [Fact]
    public void TheBloodShowsWhileAttackIsSetAndHidesAfterAMoment()
    {
        Play(1);
        gamegenerator.Attack = true;
        Engine.Frame();
        Assert.True(Scenes.game.Blood.activeSelf);
        Engine.Run(0.4f);
        Assert.False(Scenes.game.Blood.activeSelf);
        Assert.False(gamegenerator.Attack);
    }

    [Fact]
    public void LevelresultShowsItsScreenOnTheFlagAndReplayReloadsTheLevel()
    {
        Play(1);
        Levelresult result = Add<Levelresult>();
        result.Canvasresult = new GameObject("Canvasresult");
        result.Canvasresult.SetActive(false);
        result.CameraObj = new GameObject("CameraObj");
        result.SniperCanvas = new GameObject("SniperCanvas");
        result.Animals = new[] { new GameObject("Animal1") };
        result.Animals[0].SetActive(false);
        Levelresult.LevelFailed = true;
        Engine.Frame();
        Assert.True(result.Canvasresult.activeSelf && result.Animals[0].activeSelf);
        Assert.False(result.SniperCanvas.activeSelf);

        gamegenerator before = Scenes.game;
        // Replay reloads Game_play, so a new gamegenerator replaces the old one in Scenes.game.
        result.Replay();
        Engine.Frame();
        Assert.Equal("Game_play", ActiveScene);
        Assert.NotSame(before, Scenes.game);
    }
}
