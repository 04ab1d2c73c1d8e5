/*
 * Drives the GamePlay scene through the SceneTest helpers. Each test sets saved prefs and the
 * static plane and difficulty choices, loads the scene, runs frames and sends messages by object
 * name, then checks objects, components, texts and saved prefs. Most tests fly the first plane,
 * Fighter, because the base constructor resets the selection to 0. Load runs one frame unless told
 * to run more, so the effects of the scene's first frame can be checked straight after it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class GamePlayTests : SceneTest
{
    /// <summary>
    /// SelectedPlane 1 is FighterF15, the second entry of Planes. It alone stays active, and the
    /// camera and GameUI are wired to it and to its components, while the two texts show the saved
    /// cash and rank.
    /// </summary>
    [Fact]
    public void GameStartFliesTheChosenPlaneAlone()
    {
        MainMenu.SelectedPlane = 1;
        PlayerPrefs.SetInt("cash", 300);
        PlayerPrefs.SetInt("rank", 2);

        Load("GamePlay");

        GameObject plane = Object("FighterF15");
        Assert.Equal(new[] { false, true, false }, Planes.Select(name => Object(name).activeSelf));
        Assert.Same(plane, Get<FlightView>("GameManager").Target);
        Assert.Same(plane.GetComponent<PlayerController>(), Get<GameUI>("GameManager").play);
        Assert.Same(plane.GetComponent<WeaponController>(), Get<GameUI>("GameManager").weapon);
        Assert.Equal("300", TextOf("CurrencyText"));
        Assert.Equal("2", TextOf("RankText"));
    }

    /// <summary>
    /// The first load runs 150 frames and the hint still shows; 40 more frames hide it. Prefs
    /// persist across loads within one test, so the third load is the third start and shows no
    /// hint.
    /// </summary>
    [Fact]
    public void TheHintShowsForThreeSecondsOnTheFirstTwoStartsOnly()
    {
        Load("GamePlay", 150);
        Assert.True(Object("HelperImage").activeSelf);
        Frames(40);
        Assert.False(Object("HelperImage").activeSelf);

        Load("GamePlay");
        Assert.True(Object("HelperImage").activeSelf);
        Load("GamePlay");
        Assert.False(Object("HelperImage").activeSelf);
    }

    /// <summary>
    /// WaveNormal is switched off and one frame is run, and it stays off. So the wave is switched
    /// on once, at load, and not on every frame.
    /// </summary>
    [Fact]
    public void TheChosenDifficultysWavesActivateOnce()
    {
        AttackLevelScript.Level = "Normal";
        Load("GamePlay");
        Assert.Equal(new[] { false, false, true, false }, new[] { "FreePlay", "Easy", "Normal", "Hard" }.Select(level => Object("Wave" + level).activeSelf));

        Object("WaveNormal").SetActive(false);
        Frames(1);
        Assert.False(Object("WaveNormal").activeSelf);
    }

    /// <summary>
    /// RocketButton selects weapon 3 but leaves the three fire sprites as the gun choice left them.
    /// </summary>
    [Fact]
    public void WeaponButtonsSetTheWeaponAndSwapTheFireSprites()
    {
        Load("GamePlay");
        WeaponController weapon = Get<WeaponController>("Fighter");

        Send("GameManager", "MissileButton");
        Assert.Equal(1, weapon.CurrentWeapon);
        Assert.Equal(new[] { "GunOff", "MissileOn", "BombOff" }, FireSprites());
        Send("GameManager", "BombButton");
        Assert.Equal(2, weapon.CurrentWeapon);
        Assert.Equal(new[] { "GunOff", "MissileOff", "BombOn" }, FireSprites());
        Send("GameManager", "GunButton");
        Assert.Equal(0, weapon.CurrentWeapon);
        Assert.Equal(new[] { "GunOn", "MissileOff", "BombOff" }, FireSprites());
        Send("GameManager", "RocketButton");
        Assert.Equal(3, weapon.CurrentWeapon);
        Assert.Equal(new[] { "GunOn", "MissileOff", "BombOff" }, FireSprites());
    }

    /// <summary>
    /// CurrentWeapon is set to 2 directly, yet three held frames make three bullets and two frames
    /// after release make none. So firing uses the gun until a weapon button is sent. SelectedPlane
    /// 3 names none of the three planes, and firing then writes nothing to the console.
    /// </summary>
    [Fact]
    public void HoldingFireLaunchesOneShotAFrameTheGunUntilAWeaponIsChosen()
    {
        Load("GamePlay");
        Get<WeaponController>("Fighter").CurrentWeapon = 2;

        Send("GameManager", "FireButtonDown");
        Frames(3);
        Send("GameManager", "FireButtonUp");
        Frames(2);
        Assert.Equal(3, Engine.Objects.Count(o => o.name == "Bullet(Clone)"));
        Assert.Equal(Object("Fighter").transform.position, Object("Bullet(Clone)").transform.position);

        Send("GameManager", "MissileButton");
        Send("GameManager", "FireButtonDown");
        Frames(1);
        Assert.Equal(1, Engine.Objects.Count(o => o.name == "Missile(Clone)"));

        MainMenu.SelectedPlane = 3;
        Load("GamePlay");
        Assert.Equal("", Output(() => Send("GameManager", "FireButtonDown")));
    }

    /// <summary>
    /// Each HP is half of its plane's maximum, so the maximums are 100, 150 and 250, and every
    /// bar's scale is 0.5.
    /// </summary>
    [Fact]
    public void TheHealthBarIsHpOverThePlanesMaximum()
    {
        int[] halves = { 50, 75, 125 };
        for (int plane = 0; plane < 3; plane++)
        {
            MainMenu.SelectedPlane = plane;
            Load("GamePlay");
            Get<DamageManager>(Planes[plane]).HP = halves[plane];
            Frames(1);
            Assert.Equal(0.5f, Get<Image>("HealthBar").rectTransform.localScale.x);
        }
    }

    /// <summary>
    /// Cash goes from 4000 to 4990 with rank still 0, then to 5010. That passes 5000 and gives rank
    /// 1. Score is 990 + 20 = 1010, and each AddScore call counts one kill.
    /// </summary>
    [Fact]
    public void AddScoreAddsScoreCashAndKillsAndRanksUpOnReachingAMultipleOf5000()
    {
        AttackLevelScript.Level = "Hard";
        PlayerPrefs.SetInt("cash", 4000);
        Load("GamePlay");
        GameManager game = Get<GameManager>("GameManager");

        Send("GameManager", "AddScore", 990);
        Assert.Equal(0, PlayerPrefs.GetInt("rank"));
        Send("GameManager", "AddScore", 20);

        Assert.Equal(5010, PlayerPrefs.GetInt("cash"));
        Assert.Equal("5010", TextOf("CurrencyText"));
        Assert.Equal(1, PlayerPrefs.GetInt("rank"));
        Assert.Equal(1010, game.Score);
        Assert.Equal(2, game.Killed);
    }

    /// <summary>
    /// Cash starts at 0, so the two adds reach 5000 and then 10000. Easy stops one rank above 3, at
    /// 4, and Normal stops at 8, while Hard rises twice, from 8 to 10.
    /// </summary>
    [Theory]
    [InlineData("Easy", 3, 4)]
    [InlineData("Normal", 7, 8)]
    [InlineData("Hard", 8, 10)]
    public void RankRisesUpToTheDifficultysCap(string level, int rank, int expected)
    {
        AttackLevelScript.Level = level;
        PlayerPrefs.SetInt("rank", rank);
        Load("GamePlay");

        Send("GameManager", "AddScore", 5000);
        Send("GameManager", "AddScore", 5000);

        Assert.Equal(expected, PlayerPrefs.GetInt("rank"));
    }

    /// <summary>
    /// Under FreePlay, AddScore changes nothing: no score, no kills, no cash and no rank.
    /// </summary>
    [Fact]
    public void FreePlayEarnsNothing()
    {
        AttackLevelScript.Level = "FreePlay";
        Load("GamePlay");

        Send("GameManager", "AddScore", 5000);

        Assert.Equal(0, Get<GameManager>("GameManager").Score);
        Assert.Equal(0, Get<GameManager>("GameManager").Killed);
        Assert.Equal(0, PlayerPrefs.GetInt("cash"));
        Assert.Equal(0, PlayerPrefs.GetInt("rank"));
    }

    /// <summary>
    /// Through 300 frames the game stays in GameOver with time stopped. The base constructor resets
    /// timeScale only between tests, so the return to 1 here comes from loading the scene.
    /// </summary>
    [Fact]
    public void GameOverHoldsTheGameStillUntilTheNextSceneLoad()
    {
        Load("GamePlay");

        Send("GameManager", "GameOver");
        Frames(300);
        Assert.Equal(GameUI.State.GameOver, Get<GameUI>("GameManager").Mode);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Object("HelperImage").activeSelf);

        Load("GamePlay");
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// Both messages are sent to GameManager, yet they change BaseLevel and Base, so GameManager
    /// passes them on.
    /// </summary>
    [Fact]
    public void TheBaseButtonsReachTheBasesLevelManager()
    {
        Load("GamePlay");

        Send("GameManager", "callLevelPlay");
        Assert.True(Object("BaseLevel").activeSelf);
        Send("GameManager", "callLevelSkip");
        Assert.False(Object("BaseLevel").activeSelf);
        Assert.False(Object("Base").activeSelf);
    }

    /// <summary>
    /// Holding take-off sets velocity y to 2.5 and z to 83.333. Halving timeScale leaves z the
    /// same, so the speed is not scaled by time. After release, a velocity zeroed by hand stays
    /// zero.
    /// </summary>
    [Fact]
    public void HoldingTakeOffSetsThePlanesVelocityEachFrame()
    {
        Load("GamePlay");
        Rigidbody body = Get<Rigidbody>("Fighter");

        Send("TakeOffButton", "ButtonTakOffDown");
        Frames(1);
        Assert.Equal(2.5f, body.velocity.y, 3);
        Assert.Equal(83.333f, body.velocity.z, 2);
        Time.timeScale = 0.5f;
        Frames(1);
        Assert.Equal(83.333f, body.velocity.z, 2);

        body.velocity = new Vector3();
        Send("TakeOffButton", "ButtonTakeOffUp");
        Frames(1);
        Assert.Equal(0, body.velocity.z);
    }

    /// <summary>
    /// The runway's own collider does not count. Only the FighterBody collider enables the
    /// controller and FlightView and turns SmoothFollow off. One frame later the camera sits at the
    /// plane's position plus Offset.
    /// </summary>
    [Fact]
    public void ThePlanesBodyAtTheRunwayEndHandsTheCameraToFlightView()
    {
        Load("GamePlay");
        GameObject camera = Object("GameManager");

        Send("RunwayEnd", "OnTriggerEnter", Get<Collider>("RunwayEnd"));
        Assert.False(camera.GetComponent<FlightView>().enabled);

        Send("RunwayEnd", "OnTriggerEnter", Get<Collider>("FighterBody"));
        Assert.True(Get<PlayerController>("Fighter").enabled);
        Assert.True(camera.GetComponent<FlightView>().enabled);
        Assert.False(camera.GetComponent<SmoothFollow>().enabled);
        Frames(1);
        Assert.Equal(Object("Fighter").transform.position + camera.GetComponent<FlightView>().Offset, camera.transform.position);
    }

    /// <summary>
    /// The plane starts at one of its spawn positions. A height of 12.34 shows as 123 ft. The
    /// pointer sits on the plane with a yaw of 354 for the plane's 30, while the compass takes the
    /// plane's 30.
    /// </summary>
    [Fact]
    public void TheHudFollowsThePlaneFromOneOfItsSpawnPoints()
    {
        Load("GamePlay");
        Transform plane = Object("Fighter").transform;
        Assert.Contains(plane.position, Get<PlayerPositionScript>("Fighter").positions);

        plane.position = new Vector3(3, 12.34f, 4);
        plane.eulerAngles = new Vector3(0, 30, 0);
        Frames(1);

        Assert.Equal(plane.position, Object("Pointer").transform.position);
        Assert.Equal(new Vector3(90, 354, 0), Object("Pointer").transform.eulerAngles);
        Assert.Equal(new Vector3(90, 30, 0), Object("Compas").transform.eulerAngles);
        Assert.Equal("123 ft", TextOf("Height"));
    }

    /// <summary>
    /// After the two-frame load the destination is already point 1. Only changes of destination are
    /// recorded, for up to 1000 frames, and the order 1, 2, 0, 1, 2 shows the three points taken in
    /// turn with wraparound.
    /// </summary>
    [Fact]
    public void AnEnemyPatrolsItsPointsInOrderWrapping()
    {
        AttackLevelScript.Level = "Easy";
        Load("GamePlay", 2);
        NavMeshAgent agent = Get<NavMeshAgent>("Enemy");
        Transform[] points = Get<Patrol>("Enemy").points;

        List<Vector3> destinations = new List<Vector3> { agent.destination };
        for (int frame = 0; frame < 1000 && destinations.Count < 5; frame++)
        {
            Engine.Frame();
            if (!agent.destination.Equals(destinations.Last()))
            {
                destinations.Add(agent.destination);
            }
        }
        Assert.Equal(new[] { 1, 2, 0, 1, 2 }.Select(i => points[i].position), destinations);
    }

    /// <summary>
    /// Sprite names of the gun, missile and bomb fire images, in the order the weapon test compares
    /// them.
    /// </summary>
    private static string[] FireSprites()
    {
        return new[] { "GunFire", "MissileFire", "BombFire" }.Select(name => Get<Image>(name).sprite.name).ToArray();
    }
}
