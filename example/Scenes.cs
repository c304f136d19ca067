// The host's part of the Unity engine, which is not here: there are no scene files, so each scene
// is built by code from the game's scripts, with only the fields they use.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Used for LevelManger.TotalLevels, for the count of hidden level objects in Game_play and for
    /// the loop in Program's ShowIcons, so these three stay equal.
    /// </summary>
    public const int TotalLevels = 15;
    // The scripts of the scene of that name last built, for the host to press their buttons.
    public static MainMenuHandler menu;
    /// <summary>
    /// Each of these fields is overwritten whenever its scene is built again, so a reference kept
    /// from an earlier load points at objects that load destroyed.
    /// </summary>
    public static LevelManger levelManager;
    public static LoadingHandler loading;
    public static LevelHandler levelHandler;
    public static gamegenerator game;

    /// <summary>
    /// The order of these calls fixes each scene's buildIndex, which is its place in Engine.scenes:
    /// MainMenu is 0, LevelSelection 1, Loading 2 and Game_play 3. Application.LoadLevel(int) and
    /// loadedLevel depend on this order, and the names must match the strings passed to LoadScene.
    /// </summary>
    public static void Register()
    {
        Engine.scenes.Add(("MainMenu", MainMenu));
        Engine.scenes.Add(("LevelSelection", LevelSelection));
        Engine.scenes.Add(("Loading", Loading));
        Engine.scenes.Add(("Game_play", GamePlay));
    }

    /// <summary>The icon of level n, in whichever row LevelManger put it.</summary>
    public static Levels Icon(int n)
    {
        // Finds the child whose name is n as text, so level 7 is the child named "7" in either
        // row. levelManager is read without a check, so LevelSelection must have been built first.
        // The result is null while no child has that name, such as before the icons are made.
        foreach (Transform row in new[] { levelManager.parentFirst, levelManager.parentSecond })
            for (int i = 0; i < row.childCount; i++)
                if (row.GetChild(i).gameObject.name == n.ToString())
                    return row.GetChild(i).GetComponent<Levels>();
        return null;
    }

    /// <summary>
    /// An object with no parent is a root. The next scene load destroys it, along with its
    /// children, unless DontDestroyOnLoad kept it.
    /// </summary>
    static GameObject Obj(string name, bool active = true, Transform parent = null)
    {
        var o = new GameObject(name);
        o.SetActive(active);
        o.transform.SetParent(parent);
        return o;
    }

    static T Add<T>(string name, bool active = true, Transform parent = null) where T : Component, new() =>
        Obj(name, active, parent).AddComponent<T>();

    /// <summary>
    /// Names count from 1, so Hidden("Star", 3) gives Star1, Star2 and Star3, all inactive.
    /// </summary>
    static GameObject[] Hidden(string name, int count, Transform parent = null)
    {
        var objects = new GameObject[count];
        for (int i = 0; i < count; i++)
            objects[i] = Obj(name + (i + 1), false, parent);
        return objects;
    }

    static void MainMenu()
    {
        menu = Add<MainMenuHandler>("MainMenuHandler");
        menu.Score = Add<Text>("Score");
        menu.XP = Add<Text>("XP");
        menu.sound = Add<Slider>("sound");
        menu.NextButton = Obj("NextButton");
        menu.MainMenu = Obj("MainMenu");
        menu.PanelText = Add<Text>("PanelText");
        menu.NavMain = Obj("NavMain", false);
        menu.NavScene = Obj("NavScene", false);
        menu.NavStore = Obj("NavStore", false);
        menu.StorePanel = Obj("StorePanel", false);
        menu.Guns = Obj("Guns", false);
        menu.inAPP = Obj("inAPP", false);
        menu.settingPanel = Obj("settingPanel", false);
    }

    static void LevelSelection()
    {
        // The icon prefab is kept under an inactive holder, so only its copies run.
        Levels icon = Add<Levels>("LevelIcon", true, Obj("Prefabs", false).transform);
        Transform parts = icon.transform;
        icon.btn = Add<Button>("btn", true, parts);
        icon.btn.image = icon.btn.gameObject.AddComponent<Image>();
        // Each copy starts out locked: the button is not interactable, the number and stars are
        // hidden and LockIcon is shown.
        icon.btn.interactable = false;
        icon.LevelNo = Add<Text>("LevelNo", false, parts);
        icon.Stars = Hidden("Star", 3, parts);
        icon.CurrentLevel = Obj("CurrentLevel", false, parts);
        icon.LockIcon = Obj("LockIcon", true, parts);

        levelManager = Add<LevelManger>("LevelManager");
        levelManager.TotalLevels = TotalLevels;
        levelManager.FileName = "/levels.dat";
        levelManager.zigzag = true;
        levelManager.IconPrefab = icon.gameObject;
        levelManager.parentFirst = Obj("parentFirst").transform;
        levelManager.parentSecond = Obj("parentSecond").transform;
    }

    static void Loading()
    {
        loading = Add<LoadingHandler>("LoadingHandler");
        loading.HintVal = Add<Text>("HintVal");
    }

    static void GamePlay()
    {
        // One array goes to both LevelHandler and gamegenerator, so the two scripts switch the
        // same level objects on and off.
        GameObject[] levels = Hidden("Level", TotalLevels);
        levelHandler = Add<LevelHandler>("LevelHandler");
        levelHandler.Levels = levels;
        levelHandler.AS_ActionCamera = Obj("AS_ActionCamera");
        levelHandler.MissionCanvas = Obj("MissionCanvas");
        levelHandler.pauseCanvas = Obj("pauseCanvas", false);

        game = Add<gamegenerator>("gamegenerator");
        game.gameObject.AddComponent<AudioSource>();
        game.levels = levels;
        game.Animals = Hidden("Animal", 6);
        game.back = Obj("back");
        game.Score = Add<Text>("Score");
        game.XP = Add<Text>("XP");
        game.sound = Add<Slider>("sound");
        game.Canvasresult = Obj("Canvasresult", false);
        game.ResultComplete = Obj("ResultComplete", false);
        game.ResultFailed = Obj("ResultFailed", false);
        game.CameraObj = Obj("CameraObj", false);
        game.SniperCanvas = Obj("SniperCanvas");
        game.NextButton = Obj("NextButton");
        game.ReplayButton = Obj("ReplayButton");
        game.SnowPanel = Obj("SnowPanel", false);
        game.LevelManagerObj = Obj("LevelManagerObj");
        game.PauseMenu = Obj("PauseMenu", false);
        game.settingpanel = Obj("settingpanel", false);
        game.AsActionRobot = Obj("AsActionRobot");
        game.Blood = Obj("Blood", false);
    }
}
