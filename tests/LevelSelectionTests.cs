/*
 * Tests for the level selection flow. They cover how the icons are laid out in zigzag and icons
 * mode, and what each icon shows for locked, completed and current levels. They also check that
 * playing an icon stores the level in preferences and opens the Loading scene, and that the
 * loading screen shows a hint and waits before loading Game_play. The last test runs the
 * SelectLevel chooser, which picks the Forest or Snow scene from a level set.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The level icons, playing a level, the loading screen and the Forest/Snow chooser.
public class LevelSelectionTests : Fresh
{
    [Fact]
    public void ZigzagAlternatesTheRowsAndEachIconShowsItsLevel()
    {
        Open("LevelSelection");
        // The save is made before Restart so that the icons checked below are built from loaded
        // progress: level 2 open and three stars on level 1.
        LevelManger.ins.Levels[1] = true;
        LevelManger.ins.Stars[0] = 3;
        LevelManger.ins.Save();
        Restart();
        Open("LevelSelection");

        LevelManger manager = Scenes.levelManager;
        Levels one = Scenes.Icon(1), two = Scenes.Icon(2), three = Scenes.Icon(3);
        // In zigzag mode, odd levels go under parentFirst and even levels under parentSecond;
        // parentFirst is expected to hold 8 icons.
        Assert.Same(manager.parentFirst, one.transform.parent);
        Assert.Same(manager.parentSecond, two.transform.parent);
        Assert.Same(manager.parentFirst, three.transform.parent);
        Assert.Equal(8, manager.parentFirst.childCount);

        // Level 1 is open and has three stars, so every star is shown and the level has no lock or
        // current marker. Level 2 is the newest open level, so it gets the marker. Level 3 is
        // locked, with its button disabled and its number hidden.
        Assert.All(one.Stars, star => Assert.True(star.activeSelf));
        Assert.False(one.LockIcon.activeSelf);
        Assert.True(one.btn.interactable);
        Assert.True(one.LevelNo.gameObject.activeSelf);
        Assert.Equal("1", one.LevelNo.text);
        Assert.False(one.CurrentLevel.activeSelf);

        Assert.True(two.CurrentLevel.activeSelf);
        Assert.All(two.Stars, star => Assert.False(star.activeSelf));

        Assert.True(three.LockIcon.activeSelf);
        Assert.False(three.btn.interactable);
        Assert.False(three.LevelNo.gameObject.activeSelf);
    }

    [Fact]
    public void IconsModePutsEveryIconUnderTheFirstParentWithItsOwnSprite()
    {
        // Build is used so that the mode fields can be changed before the first Engine.Frame,
        // which is when the test expects the icons to be laid out.
        Build("LevelSelection");
        LevelManger manager = Scenes.levelManager;
        manager.zigzag = false;
        manager.icons = true;
        manager.icon = Enumerable.Range(1, Scenes.TotalLevels).Select(n => new Sprite { name = "icon" + n }).ToArray();
        Engine.Frame();

        Assert.Equal(Scenes.TotalLevels, manager.parentFirst.childCount);
        Assert.Equal(0, manager.parentSecond.childCount);
        // The icon array is zero-based while levels start at 1, so icon[4] is the sprite for level
        // 5.
        Assert.Same(manager.icon[4], Scenes.Icon(5).btn.image.sprite);
        Assert.True(Scenes.Icon(1).CurrentLevel.activeSelf);
        Assert.True(Scenes.Icon(5).LockIcon.activeSelf);
    }

    [Fact]
    public void PlayingAnIconSavesItsLevelAndOpensTheLoadingScreen()
    {
        Open("LevelSelection");
        // Play is called directly on level 4, which is locked on a fresh run; it is still expected
        // to write 4 to both CurrentLevel and Complete.
        Scenes.Icon(4).Play();
        Engine.Frame();
        Assert.Equal(4, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(4, PlayerPrefs.GetInt("Complete"));
        Assert.Equal("Loading", ActiveScene);
    }

    [Fact]
    public void LoadingShowsTheHintThenLoadsTheLevelAfterTwoSecondsOfScaledTime()
    {
        PlayerPrefs.SetInt("CurrentLevel", 2);
        Open("Loading");
        // With no Scene preference set, level 2 is expected to show this hint.
        Assert.Equal("Shoot Down the Gangsters", Scenes.loading.HintVal.text);
        // Five seconds at timeScale 0 must not count toward the delay. After 1.8 scaled seconds
        // the scene is still Loading, and after 2.1 it is Game_play, so the wait is two seconds of
        // scaled time.
        Time.timeScale = 0;
        Engine.Run(5);
        Time.timeScale = 1;
        Engine.Run(1.8f);
        Assert.Equal("Loading", ActiveScene);
        Engine.Run(0.3f);
        Assert.Equal("Game_play", ActiveScene);
    }

    [Fact]
    public void LoadingShowsNoHintOutsideSceneOne()
    {
        PlayerPrefs.SetInt("Scene", 2);
        Open("Loading");
        Assert.Equal("", Scenes.loading.HintVal.text);
    }

    [Fact]
    public void TheChooserLoadsForestForSetOneAndSnowOtherwise()
    {
        // Stub Forest and Snow scenes are registered so that the chooser's scene loads can
        // complete.
        Engine.scenes.Add(("Forest", () => { }));
        Engine.scenes.Add(("Snow", () => { }));
        // Each pass builds a new chooser. Set 1 must load Forest and set 2 must load Snow; both
        // must store level 7 in preferences and in the label and hide the panel.
        foreach ((int set, string scene) in new[] { (1, "Forest"), (2, "Snow") })
        {
            SelectLevel chooser = Add<SelectLevel>();
            chooser.levelpanel = new GameObject("levelpanel");
            chooser.CurrentLevel = Add<Text>("CurrentLevel");
            Engine.Frame();
            chooser.setLevel(set);
            chooser.loadLevel(7);
            Engine.Frame();
            Assert.Equal(scene, ActiveScene);
            Assert.Equal(7, PlayerPrefs.GetInt("CurrentLevel"));
            Assert.Equal("7", chooser.CurrentLevel.text);
            Assert.False(chooser.levelpanel.activeSelf);
        }
    }
}
