/*
 * Tests that level progress survives in a save file and comes back on a later run. The first test
 * checks the first-run state: only level 1 is open, every star count is zero, the current level is
 * 1 and the save file exists. It then edits and saves the progress, restarts, and expects a new
 * manager that reads those edits back. The other tests check that a save of a different serialized
 * type is rejected, and that completing levels and then calling Reset both reach the save.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

// Saved level progress, and completing a level.
public class LevelProgressTests : Fresh
{
    [Serializable]
    class Tampered : LevelData
    {
    }

    /// <summary>
    /// The path is a plain concatenation, so FileName must carry its own separator; the refusal
    /// test writes to the literal "/levels.dat" path instead.
    /// </summary>
    static string SaveFile => Application.persistentDataPath + LevelManger.ins.FileName;

    [Fact]
    public void FirstRunUnlocksLevelOneAndALaterRunReadsTheSaveBack()
    {
        Open("LevelSelection");
        LevelManger first = LevelManger.ins;
        Assert.True(first.Levels[0]);
        Assert.Equal(1, first.Levels.Count(open => open));
        Assert.All(first.Stars, stars => Assert.Equal(0, stars));
        Assert.Equal(1, first.CurrentLevel);
        Assert.True(File.Exists(SaveFile));
        first.Levels[1] = true;
        first.Stars[0] = 2;
        first.Save();

        Restart();
        Open("LevelSelection");
        LevelManger later = LevelManger.ins;
        // NotSame shows that Restart produced a new manager, so the values below come from the
        // file and not from memory.
        Assert.NotSame(first, later);
        Assert.Equal(new[] { true, true, false }, later.Levels.Take(3));
        Assert.Equal(2, later.Stars[0]);
        // With levels 1 and 2 open, the expected current level is 2, the highest unlocked level.
        Assert.Equal(2, later.CurrentLevel);
    }

    [Fact]
    public void ASaveHoldingAnotherTypeIsRefusedAndCountsAsAFirstRun()
    {
        // Tampered adds no members to LevelData, so only its runtime type differs; the loader is
        // still expected to ignore it, even though it marks every level open.
        var tampered = new Tampered();
        tampered.setLevels(Enumerable.Repeat(true, Scenes.TotalLevels).ToArray());
        tampered.setStars(new int[Scenes.TotalLevels]);
        using (FileStream file = File.Create(Application.persistentDataPath + "/levels.dat"))
            new BinaryFormatter().Serialize(file, tampered);

        Open("LevelSelection");
        Assert.Equal(1, LevelManger.ins.Levels.Count(open => open));
        Assert.Equal(1, LevelManger.ins.CurrentLevel);
    }

    [Fact]
    public void CompletingALevelUnlocksTheNextAndResetBringsBackTheFirstRun()
    {
        Open("LevelSelection");
        // With "Complete" set to 1, LevelCompleted(3) should give level 1 three stars and move the
        // current level to 2. Completed(2) and Completed(1) then score levels 2 and 3, which
        // leaves levels 1 to 4 open with stars 3, 2, 1.
        PlayerPrefs.SetInt("Complete", 1);
        LevelManger.ins.LevelCompleted(3);
        Assert.Equal(2, LevelManger.ins.CurrentLevel);
        LevelManger.ins.Completed(2);
        Engine.Frame();
        LevelManger.ins.Completed(1);
        Engine.Frame();
        Restart();
        Open("LevelSelection");
        Assert.Equal(new[] { true, true, true, true, false }, LevelManger.ins.Levels.Take(5));
        Assert.Equal(new[] { 3, 2, 1 }, LevelManger.ins.Stars.Take(3));

        // Reset is expected to stay on LevelSelection and, after a restart, to give back the
        // first-run state.
        LevelManger.ins.Reset();
        Engine.Frame();
        Assert.Equal("LevelSelection", ActiveScene);
        Restart();
        Open("LevelSelection");
        Assert.Equal(1, LevelManger.ins.Levels.Count(open => open));
        Assert.All(LevelManger.ins.Stars, stars => Assert.Equal(0, stars));
    }
}
