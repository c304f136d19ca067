// The start: plays the Unity engine's part for the game's main flow. It builds each scene, runs
// frames and presses the buttons a player would, then prints what each screen shows.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

string saveFolder = Directory.CreateDirectory("example-save").FullName;
Application.persistentDataPath = saveFolder;
using StreamWriter log = File.CreateText(Path.Combine(saveFolder, "Player.log"));
Engine.log = log;
Scenes.Register();

SceneManager.LoadScene("MainMenu");
Engine.Run(0.1f);
Console.WriteLine($"Main menu: score {Scenes.menu.Score.text}, XP {Scenes.menu.XP.text}");
Scenes.menu.Next();
Engine.Run(0.1f);
ShowIcons("Level selection");

Scenes.Icon(1).Play();
Engine.Run(0.1f);
Console.WriteLine($"Loading: \"{Scenes.loading.HintVal.text}\"");
Engine.Run(2);
Console.WriteLine($"{SceneManager.GetActiveScene().name}: mission shown, time scale {Time.timeScale}");
Scenes.levelHandler.Ok();

// The gameplay scripts (not in this repository) set this once the level's targets are down.
Levelresult.LevelCompleted = true;
Engine.Run(3);
gamegenerator game = Scenes.game;
Console.WriteLine($"Result: complete {game.ResultComplete.activeSelf}, animal {game.Animals.First(a => a.activeSelf).name}");
game.Next();
Engine.Run(0.1f);
ShowIcons("Level selection after the unlock");

static void ShowIcons(string screen)
{
    Console.WriteLine(screen + ":");
    for (int n = 1; n <= Scenes.TotalLevels; n++)
    {
        Levels icon = Scenes.Icon(n);
        string state = icon.LockIcon.activeSelf ? "locked" : icon.CurrentLevel.activeSelf ? "current" : "open";
        Console.WriteLine($"  level {n}: {state}, {icon.Stars.Count(s => s.activeSelf)} stars");
    }
}
