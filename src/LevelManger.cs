/*
 * Keeps the player's level progress in one instance that persists across scenes. It spawns one
 * button node per level and loads unlocked flags, stars, high score and a first-run flag from a
 * binary save file, writing them back after every change. Awake sets up the singleton, spawns the
 * nodes and then loads, so the nodes, whose Start runs later, find Stars and Levels already
 * filled. Level buttons record the chosen level in PlayerPrefs, and LevelCompleted or Completed
 * turn a win into the next unlocked level. Load accepts only the types the nested binder lets
 * through.
 */
using System.Collections.Generic;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelManger : MonoBehaviour
{
    /// <summary>
    /// Shared instance read by the level buttons; set by the first copy to wake.
    /// </summary>
    public static LevelManger ins;
    LevelData data;
    public int TotalLevels;
    public Transform parentFirst, parentSecond;
    public GameObject IconPrefab;

    [HideInInspector]
    public int[] Stars;
    [HideInInspector]
    public int highScore;
    [HideInInspector]
    public bool[] Levels;
    [HideInInspector]
    public bool IsGameStartedFirstTime;
    [HideInInspector]
    public int CurrentLevel;
    [HideInInspector]
    public int currentHighScore;
    int _levelComplete;
    public bool zigzag,icons;
    public string FileName;
    public Sprite[] icon;


    private void Awake()
    {
        MakeSingleton();
        if(zigzag)
           InitializeLevel();
        if(icons)
            InitializeIcon();
        InitializVariables();
    }


    void MakeSingleton()
    {
        // A later copy, such as one in a reloaded scene, destroys its own object so ins stays the
        // persistent first one.
        if (ins != null)
            Destroy(gameObject);
        else
        {
            ins = this;
            DontDestroyOnLoad(gameObject);
        }
    }
    // Use this for initialization
    void Start()
    {
       
    }

    public void InitializeLevel()
    {

        for (int i = 1; i <= TotalLevels; i++)
        {
            // Alternates levels between two parents: 1, 3 and 5 go under parentFirst, and 2 and 4
            // go under parentSecond.
            if (i % 2 == 0)
            {
                GameObject newNode = Instantiate(IconPrefab) as GameObject;
                newNode.transform.SetParent(parentSecond);
                newNode.transform.localScale = new Vector3(.7f, .7f, .7f);
                newNode.name = i.ToString();

            }
            else
            {
                GameObject newNode = Instantiate(IconPrefab) as GameObject;
                newNode.transform.SetParent(parentFirst);
                newNode.transform.localScale = new Vector3(.7f, .7f, .7f);
                newNode.name = i.ToString();
            }
        }
    }
    public  void InitializeIcon()
    {
       
        for (int i = 1; i <= TotalLevels; i++)
        {
       
            GameObject newNode = Instantiate(IconPrefab) as GameObject;
            newNode.transform.SetParent(parentFirst);
            newNode.transform.localScale = new Vector3(1f, 1f, 1f);
            newNode.name = i.ToString();
        }
    }

    public void InitializVariables()
    {
        Load();
        // Load leaves data null when no readable save exists, which selects the first-run branch.
        if(data != null)
            IsGameStartedFirstTime = data.getIsGameStartedFirstTime();
        else
            IsGameStartedFirstTime = true;
        if (IsGameStartedFirstTime)
        {
            Stars = new int[TotalLevels];
            for (int i = 1; i < Levels.Length; i++)
            {
                Stars[i] = 0;
            }
            highScore = 0;
            IsGameStartedFirstTime = false;
            Levels = new bool[TotalLevels];
            Levels[0] = true; // first time Level unlocks..
            for (int i = 1; i < Levels.Length; i++)
            {
                Levels[i] = false; // all the levels are locked first.
            }

            // Builds and saves a fresh snapshot with the first-run flag now false, so the next
            // launch takes the loading branch.
            data = new LevelData();
            data.setStars(Stars);
            data.setHighScore(highScore);
            data.setLevels(Levels);
            data.setIsGameStartedFirstTime(IsGameStartedFirstTime);
            Save();
            Load();
        }
        else
        {
            Stars = data.getStars();
            highScore = data.getHighScore();
            Levels = data.getLevels();
            IsGameStartedFirstTime = data.getIsGameStartedFirstTime();
        }
        // The last true entry wins: with Levels {true, true, false}, CurrentLevel ends as 2.
        for (int i = 0; i < Levels.Length; i++)
        {
            if (Levels[i])
            {
                CurrentLevel = i;
                CurrentLevel++;
            }
        }
    }

    public void Save()
    {
        FileStream saveFile = null;
        // Any failure to create or write is swallowed, and the finally block still closes the
        // stream.
        try
        {
            BinaryFormatter bf = new BinaryFormatter();
            // File.Create replaces any existing file, so when data is null an empty file is left
            // behind.
            saveFile = File.Create(Application.persistentDataPath + FileName);
            if (data != null)
            {
                data.setStars(Stars);
                data.setHighScore(highScore);
                data.setLevels(Levels);
                data.setIsGameStartedFirstTime(IsGameStartedFirstTime);
                bf.Serialize(saveFile, data);
            }
        }
        catch
        {
        }
        finally
        {
            if(saveFile != null)
                saveFile.Close();
        }
    }

    public void Load()
    {
        FileStream saveFile = null;
        try
        {
            BinaryFormatter bf = new BinaryFormatter();
            // The binder rejects any type outside the save format, which makes Deserialize throw.
            // That error, like a missing file, is swallowed, and data keeps its previous value.
            bf.Binder = new LevelDataBinder();
            saveFile = File.Open(Application.persistentDataPath + FileName, FileMode.Open);
            data = (LevelData)bf.Deserialize(saveFile);
        }
        catch
        {
        }
        finally
        {
            if(saveFile != null)
                saveFile.Close();
        }
    }


    public void MainMenu()
    {
        Application.LoadLevel("MainMenu");
    }
    public void Reset()
    {
        Stars = new int[TotalLevels];
        for (int i = 0; i < TotalLevels; i++)
        {
            Stars[i] = 0;
        }
        highScore = 0;
        // Saving the flag as true makes the next InitializVariables run rebuild the defaults
        // again.
        IsGameStartedFirstTime = true;
        Levels = new bool[TotalLevels];
        Levels[0] = true; // first time Level unlocks..
        for (int i = 1; i < Levels.Length; i++)
        {
            Levels[i] = false; // all the levels are locked first.
        }

        data = new LevelData();
        data.setStars(Stars);
        data.setHighScore(highScore);
        data.setLevels(Levels);
        data.setIsGameStartedFirstTime(IsGameStartedFirstTime);
        for (int i = 0; i < Levels.Length; i++)
        {
            if (Levels[i])
            {
                CurrentLevel = i;
                CurrentLevel++;
            }
        }
        Save();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
 
     public  void LevelCompleted(int star)
    {
        // Uses the level number the button stored under Complete. After playing level 2, n is 2,
        // so Levels[2] unlocks level 3, Stars[1] gets the score, and CurrentLevel becomes at least
        // 3.
        if (CurrentLevel < TotalLevels)
        {
            int n = PlayerPrefs.GetInt ("Complete");
            Levels [n] = true;
            CurrentLevel = Math.Max (CurrentLevel, n + 1);
            Stars [n-1] = star;
            Save();
        }

    }

    public void Completed(int star)
    {
        // Here CurrentLevel is both the 1-based current level and the 0-based index of the next
        // one. At 2 it unlocks Levels[2], stores Stars[1] and moves to 3. At the last level
        // nothing changes, but the scene still reloads.
        if (CurrentLevel < TotalLevels)
        {
            print(CurrentLevel);
            Levels [CurrentLevel] = true;
            Stars [CurrentLevel-1] = star;
            CurrentLevel++;
            Save();
        }
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    }

    // Only lets the save file produce the level data and plain values.
    sealed class LevelDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // The name is resolved together with its assembly. A name that resolves to nothing, or
            // to a type that is not allowed, throws and stops deserialization.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
                throw new SerializationException("Unexpected type in save file: " + typeName);
            return type;
        }

        /// <summary>
        /// Arrays and List&lt;&gt; are unwrapped to their element type, so int[] or
        /// List&lt;string&gt; pass, while any class other than LevelData fails.
        /// </summary>
        static bool IsAllowed(Type type)
        {
            if (type.IsArray)
                return IsAllowed(type.GetElementType());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return IsAllowed(type.GetGenericArguments()[0]);
            return type == typeof(LevelData) || type.IsPrimitive || type == typeof(string);
        }
    }

}
