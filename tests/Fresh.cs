using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in and the scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a new process would, with the example's scenes and a save folder of its own.</summary>
public abstract class Fresh
{
    protected Fresh()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Engine.log = TextWriter.Null;
        Restart();
    }

    /// <summary>A new process on the same save folder.</summary>
    protected static void Restart()
    {
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        LevelManger.ins = null;
        Levelresult.LevelCompleted = Levelresult.LevelFailed = gamegenerator.Attack = false;
        Scenes.Register();
    }

    /// <summary>Loads and builds the scene, none of whose scripts has run yet.</summary>
    protected static void Build(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>Builds the scene, then runs its first frame (Awake, Start, Update).</summary>
    protected static void Open(string scene)
    {
        Build(scene);
        Engine.Frame();
    }

    protected static string ActiveScene => SceneManager.GetActiveScene().name;

    protected static T Add<T>(string name = "") where T : Component, new() => new GameObject(name).AddComponent<T>();
}
