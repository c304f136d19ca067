using System;

/// <summary>
/// The level progress that LevelManger saves and loads. It holds only plain values and arrays, which
/// LevelDataBinder lets through.
/// </summary>
[Serializable]
public class LevelData
{
    int[] stars;
    int highScore;
    bool[] levels;
    bool isGameStartedFirstTime;

    public int[] getStars() { return stars; }
    public void setStars(int[] stars) { this.stars = stars; }
    public int getHighScore() { return highScore; }
    public void setHighScore(int highScore) { this.highScore = highScore; }
    public bool[] getLevels() { return levels; }
    public void setLevels(bool[] levels) { this.levels = levels; }
    public bool getIsGameStartedFirstTime() { return isGameStartedFirstTime; }
    public void setIsGameStartedFirstTime(bool isGameStartedFirstTime) { this.isGameStartedFirstTime = isGameStartedFirstTime; }
}
