/*
 * Each builder makes GameObjects with the GameObject constructor, which adds them to the current
 * scene, and then links their components through public fields. Awake and Start run only on the
 * next frame, so every field is set before a script can read it. Register only maps scene names to
 * the three builders, so it must run before any of those scenes loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// Builds in code the objects of the game's three scenes, with the values that the scenes give them,
/// and registers them by name with SceneManager. Sprites and art are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Index i picks the same plane in MainMenu and GamePlay: 0 is Fighter, 1 FighterF15 and 2 ww2.
    /// </summary>
    private static readonly string[] PlaneNames = { "Fighter", "FighterF15", "ww2" };

    public static void Register()
    {
        SceneManager.Builders["MainMenu"] = MainMenuScene;
        SceneManager.Builders["AttackLevelSelection"] = AttackLevelSelectionScene;
        SceneManager.Builders["GamePlay"] = GamePlayScene;
    }

    public static void MainMenuScene()
    {
        GameObject[] planes = new GameObject[3];
        GameObject[] cockpits = new GameObject[3];
        Image[] panels = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            planes[i] = new GameObject(PlaneNames[i]);
            // The planes stand 30 apart on x, at 0, 30 and 60.
            planes[i].transform.position = new Vector3(30 * i, 0, 0);
            // Each cockpit camera is a child of its plane and starts disabled.
            cockpits[i] = new GameObject(PlaneNames[i] + "Cockpit", typeof(Camera));
            cockpits[i].transform.parent = planes[i].transform;
            cockpits[i].GetComponent<Camera>().enabled = false;
            panels[i] = UI<Image>(PlaneNames[i] + "Settings");
            // Only FighterSettings starts active, so GameObject.Find, which skips inactive
            // objects, sees just that panel.
            panels[i].gameObject.SetActive(i == 0);
        }
        Button[] prices = { UI<Button>("Plane2Price"), UI<Button>("Plane3Price") };
        // Both price buttons start inactive, so Find does not see them.
        prices[0].gameObject.SetActive(false);
        prices[1].gameObject.SetActive(false);
        Texts();

        GameObject flightCamera = new GameObject("FlightCamera", typeof(Camera), typeof(FlightView));
        // FlightView follows the first plane, so the camera starts at (0, 5, -20).
        flightCamera.GetComponent<FlightView>().Target = planes[0];

        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        menu.FlightCamera = flightCamera;
        menu.Planes = planes;
        menu.FrontCameras = cockpits;
        menu.planeSettings = panels;
        menu.planePrices = prices;
    }

    public static void AttackLevelSelectionScene()
    {
        // A command such as "AttackLevel LevelButton Easy" reaches LevelButton with the text
        // "Easy", because that word names no object and is not a number.
        new GameObject("AttackLevel", typeof(AttackLevelScript));
        Texts();
    }

    public static void GamePlayScene()
    {
        GameObject[] shots = { new GameObject("Bullet"), new GameObject("Missile"), new GameObject("Bomb"), new GameObject("Rocket") };
        GameObject[] planes = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            planes[i] = new GameObject(PlaneNames[i], typeof(Rigidbody), typeof(PlayerController), typeof(WeaponController), typeof(DamageManager), typeof(PlayerPositionScript));
            // A disabled PlayerController gets no Start or Update from Engine.Frame.
            planes[i].GetComponent<PlayerController>().enabled = false;
            planes[i].GetComponent<WeaponController>().WeaponPrefabs = shots;
            // The hit points come from the plane's index: FighterF15 gets 150.
            planes[i].GetComponent<DamageManager>().HP = new[] { 100, 150, 250 }[i];
            // Each plane gets its own list, with the same three points.
            planes[i].GetComponent<PlayerPositionScript>().positions = new List<Vector3> { new Vector3(0, 1, 0), new Vector3(50, 1, 0), new Vector3(100, 1, 0) };
            // The tagged child carries the plane's Collider, so a command can pass "FighterBody"
            // to a method as a Collider.
            GameObject body = new GameObject(PlaneNames[i] + "Body", typeof(Collider));
            body.tag = "Player";
            body.transform.parent = planes[i].transform;
        }

        string[] levels = { "FreePlay", "Easy", "Normal", "Hard" };
        GameObject[] waves = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            waves[i] = new GameObject("Wave" + levels[i]);
            // All four waves start inactive.
            waves[i].SetActive(false);
        }
        GameObject enemy = new GameObject("Enemy", typeof(NavMeshAgent), typeof(Patrol));
        // As a child of WaveEasy, the enemy stays inactive in the hierarchy until that wave is
        // turned on, and until then it gets no Awake or Update.
        enemy.transform.parent = waves[1].transform;
        Transform[] points = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            points[i] = new GameObject("PatrolPoint" + i).transform;
            // The index sets x from i % 2 and z from i / 2: 0 gives (0,0,0), 1 gives (10,0,0) and
            // 2 gives (0,0,10).
            points[i].position = new Vector3(10 * (i % 2), 0, 10 * (i / 2));
        }
        enemy.GetComponent<Patrol>().points = points;

        GameObject level = new GameObject("BaseLevel");
        // BaseLevel stays off until LevelManager.PlayButtonClick turns it on.
        level.SetActive(false);
        GameObject airBase = new GameObject("Base", typeof(LevelManager));
        airBase.GetComponent<LevelManager>().Level = level;

        Sprite[] sprites = new Sprite[6];
        string[] looks = { "GunOn", "MissileOn", "BombOn", "GunOff", "MissileOff", "BombOff" };
        for (int i = 0; i < 6; i++)
        {
            // The sprites carry names only.
            sprites[i] = new Sprite { name = looks[i] };
        }
        GameObject[] fires = { UI<Image>("GunFire").gameObject, UI<Image>("MissileFire").gameObject, UI<Image>("BombFire").gameObject };

        GameObject manager = new GameObject("GameManager", typeof(Camera), typeof(GameManager), typeof(FlightView), typeof(SmoothFollow), typeof(GameUI));
        // The manager object is also the camera, and with FlightView disabled only its other
        // components move it.
        manager.GetComponent<FlightView>().enabled = false;
        GameManager game = manager.GetComponent<GameManager>();
        game.GamePlay = true;
        game.Planes = planes;
        // Each difficulty holds one wave, in the same order as the levels array.
        game.LevelsFreePLay = new[] { waves[0] };
        game.LevelsEasy = new[] { waves[1] };
        game.LevelsNormal = new[] { waves[2] };
        game.LevelsHard = new[] { waves[3] };
        game.HealthBar = UI<Image>("HealthBar");
        game.HelperImage = UI<Image>("HelperImage");
        game.currentBase = airBase;
        game.fireButtonImages = sprites;
        game.Fires = fires;

        new GameObject("TakeOffButton", typeof(Takeoff)).GetComponent<Takeoff>().f16 = planes[0];
        new GameObject("RunwayEnd", typeof(Collider), typeof(TakeOffCollider)).GetComponent<TakeOffCollider>().CameraTakeOff = manager;
        // These objects have no components; they exist only to be found by name.
        new GameObject("Pointer");
        new GameObject("Compas");
        UI<Text>("Height");
        Texts();
    }

    /// <summary>
    /// Every scene builds the currency and rank texts.
    /// </summary>
    private static void Texts()
    {
        UI<Text>("CurrencyText");
        UI<Text>("RankText");
    }

    private static T UI<T>(string name) where T : Component
    {
        // RectTransform replaces the plain Transform instead of being added as a component.
        return new GameObject(name, typeof(RectTransform), typeof(T)).GetComponent<T>();
    }
}
