/*
 * Checks the smaller gameplay scripts by wiring each onto bare objects made with Fresh.Add,
 * without building a scene, and then running frames. Every frame runs Awake, Start and Update on
 * every active object, so whatever is added stays in play for the rest of the test. The enemy test
 * relies on this: the walk, the attack and the civilian's death unfold across several Run calls.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The score, an enemy that kills a civilian, spawns and rotation.
public class GameplayPartsTests : Fresh
{
    [Fact]
    public void AddScoreAddsToTheSavedTotalAndShowsTheLevelsPart()
    {
        PlayerPrefs.SetInt("Score", 1000);
        Scorehandler score = Add<Scorehandler>();
        score.totalScore = Add<Text>();
        score.totalXP = Add<Text>();
        score.levelScore = Add<Text>();
        score.levelXP = Add<Text>();
        // The first frame runs the script's Awake and Start, after which the saved 1000 is shown
        // before any score is added.
        Engine.Frame();
        Assert.Equal("1000", score.totalScore.text);

        score.AddScore(150);
        Assert.Equal("1150", score.totalScore.text);
        Assert.Equal("150", score.levelScore.text);
        Assert.Equal(1150, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void AnEnemyWalksToTheCivilianAndKillsIt()
    {
        Health_defined civilian = Add<Health_defined>("Civilian");
        civilian.anim = civilian.gameObject.AddComponent<Animator>();
        civilian.DieAnimation = "Die";
        civilian.transform.position = new Vector3(6, 0, 0);

        var enemy = new GameObject("Enemy");
        Health_defined own = enemy.AddComponent<Health_defined>();
        own.anim = enemy.AddComponent<Animator>();
        FollowCivil follow = enemy.AddComponent<FollowCivil>();
        enemy.AddComponent<NavMeshAgent>();
        follow.Civilians = civilian.gameObject;
        follow.anim = own.anim;
        follow.AnimationName = "Walk";
        follow.AttackAnimation = "Attack";
        follow.speedOfFolow = 2;

        // The enemy starts at the origin, 6 units from the civilian, and at speed 2 it is about 2
        // units along after one second.
        Engine.Run(1);
        Assert.Equal("Walk", own.anim.state);
        Assert.InRange(enemy.transform.position.x, 1.9f, 2.1f);
        Engine.Run(1.6f);
        Assert.Equal("Attack", own.anim.state);
        Assert.Equal(100, civilian.health);
        // The civilian still has 100 health when the attack animation starts and none half a
        // second later, so the hit lands after the attack begins.
        Engine.Run(0.5f);
        Assert.Equal(0, civilian.health);
        Assert.Equal("Die", civilian.anim.state);

        // A dead enemy beside the civilian no longer attacks.
        own.DieAnimation = "Die";
        own.health = 0;
        Engine.Run(0.6f);
        // Health is reset only after the enemy has died, so any damage in the next second could
        // only come from the dead enemy.
        civilian.health = 100;
        Engine.Run(1);
        Assert.Equal(100, civilian.health);
        Assert.Equal("Die", own.anim.state);
    }

    [Fact]
    public void SpawnsGoToTheirPositionsAndRotateTurnsEachFrame()
    {
        AnimalGeneration animals = Add<AnimalGeneration>();
        animals.animalsposition = new[] { new GameObject("first"), new GameObject("second") };
        animals.animalsposition[1].transform.position = new Vector3(4, 0, 9);
        FieldInfo spawned = typeof(AnimalGeneration).GetField("DeerObj", BindingFlags.Instance | BindingFlags.NonPublic);
        // With two positions given, 3 leaves DeerObj unset, while 2 spawns the deer at
        // animalsposition[1].
        animals.generateAnimal(3);
        Assert.Null(spawned.GetValue(animals));
        animals.generateAnimal(2);
        var deer = (GameObject)spawned.GetValue(animals);
        Assert.StartsWith("Deer", deer.name);
        Assert.Equal(new Vector3(4, 0, 9), deer.transform.position);

        playertransform spawn = Add<playertransform>();
        spawn.player = new GameObject("player").transform;
        spawn.PlayerLocation = new[] { new GameObject("a").transform, new GameObject("b").transform };
        spawn.PlayerLocation[1].position = new Vector3(-3, 1, 2);
        // generatePlayer counts from 1 as well, so 2 moves the player to PlayerLocation[1].
        spawn.generatePlayer(2);
        Assert.Equal(new Vector3(-3, 1, 2), spawn.player.position);

        Rotate rotate = Add<Rotate>();
        rotate.angleYPerSecond = 100;
        Engine.Run(1);
        Assert.InRange(rotate.transform.eulerAngles.y, 9.9f, 10.1f);
        Assert.InRange(rotate.transform.eulerAngles.z, 139.9f, 140.1f);
    }
}
