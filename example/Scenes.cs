// The game's scenes, built in code as the editor would have saved them: the objects, the scripts
// on them, every field that a script uses and the inspector values. Prefabs are blank
// placeholders kept under an inactive object, as they are not part of a scene.
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// Each public method builds one scene; Engine.Load runs it after removing the previous scene's
/// objects, and wakes and starts the new scripts only after it returns, so every field set here is
/// in place before any Awake or Start.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Engine.Load looks these names up in a dictionary, so a name never registered throws there; a
    /// second registration of a name replaces the first.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register("Splash", Splash);
        SceneManager.Register("MainMenu", MainMenu);
        SceneManager.Register("Gameplay", Gameplay);
    }

    /// <summary>
    /// A GameObject adds itself to Engine.objects when constructed, which alone puts it in the
    /// current scene.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.SetParent(parent?.transform);
        // SetParent keeps the world position, so a fresh child of a parent at (0, 0, 50) gets
        // local (0, 0, -50); this line resets it to sit on the parent and follow it.
        if (parent != null) o.transform.position = parent.transform.position;
        // Inactive objects and their children are skipped by GameObject.Find, FindObjectOfType and
        // the frame loop until something activates them.
        o.SetActive(active);
        return o;
    }

    static GameObject At(this GameObject o, float x, float z)
    {
        o.transform.position = new Vector3(x, 0f, z);
        return o;
    }

    static AudioSource Audio(GameObject o, string clip)
    {
        var source = o.AddComponent<AudioSource>();
        source.clip = new AudioClip { name = clip };
        return source;
    }

    static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

    static SoundManagerScript Sounds(params string[] clips)
    {
        var sounds = Obj("SoundManager").AddComponent<SoundManagerScript>();
        sounds.audioSource = sounds.gameObject.AddComponent<AudioSource>();
        // PlayAudioClip matches clips by name, so a script asking for a name not listed here plays
        // nothing.
        sounds.audioClips = clips.Select(c => new AudioClip { name = c }).ToArray();
        return sounds;
    }

    static splineMove Mover(GameObject o, float speed, float x, float z)
    {
        var move = o.AddComponent<splineMove>();
        move.speed = speed;
        // The path starts at the current position, so At must come first; the first frame finds
        // that point reached and moves on to (x, 0, z), so the passenger's 10 units at speed 2
        // take about 5 s once enabled.
        move.path = new[] { o.transform.position, new Vector3(x, 0f, z) };
        return move;
    }

    /// <summary>The five level scripts share the same two fields.</summary>
    static T Level<T>(GameObject[] objectives, GamePlayScript gamePlay) where T : MonoBehaviour, new()
    {
        // dynamic binds both fields by name at run time, as the five classes share no declaring
        // type; a class lacking either field throws a RuntimeBinderException while the scene is
        // built.
        dynamic level = Obj(typeof(T).Name).AddComponent<T>();
        level.objectives = objectives;
        level.gamePlayScript = gamePlay;
        return level;
    }

    public static void Splash()
    {
        var splash = Obj("SplashScreen");
        Audio(splash, "launch");
        var logo = Obj("Logo", splash).AddComponent<Image>();
        // Image clamps fillAmount into 0..1; the logo starts at 0.
        logo.fillAmount = 0f;
        splash.AddComponent<SplashScreen>().Logo = logo;
    }

    /// <summary>Opens on the car-selection panel; the main menu's own buttons have no script here.</summary>
    public static void MainMenu()
    {
        var mainMenu = Obj("MainMenu").AddComponent<MainMenuScript>();
        mainMenu.animationComponent = mainMenu.gameObject.AddComponent<Animation>();
        // AddClip keeps only the clip's length, in a state reached by the name MM_To_CS.
        mainMenu.animationComponent.AddClip(new AnimationClip { name = "MM_To_CS", length = 1f }, "MM_To_CS");

        var panel = Obj("CarSelection_UI");
        var cars = Obj("CarSelection").AddComponent<CarSelectionScript>();
        cars.soundManager_Script = Sounds("buttonClick", "successfullyPurchased");
        cars.mainMenu_Script = mainMenu;
        cars.carSelection_UI = panel;
        cars.mainMenu_UI = Obj("MainMenu_UI", active: false);
        cars.levelSelection_UI = Obj("LevelSelection_UI", active: false);
        cars.loading_UI = Obj("Loading_UI", active: false);
        cars.carSpecification = new[]
        {
            new CarSpecification { power = "300 hp", weight = "1400 kg", torque = "400 Nm", damage = 40, price = 0 },
            new CarSpecification { power = "450 hp", weight = "1300 kg", torque = "550 Nm", damage = 30, price = 800 },
            new CarSpecification { power = "600 hp", weight = "1200 kg", torque = "700 Nm", damage = 20, price = 2000 },
            new CarSpecification { power = "800 hp", weight = "1100 kg", torque = "900 Nm", damage = 10, price = 4000 },
        };
        // One object per entry of carSpecification, with only Vehicle0 active at start.
        cars.vehicles = Enumerable.Range(0, 4).Select(i => Obj("Vehicle" + i, active: i == 0)).ToArray();
        cars.play_Button = Obj("Play_Button", panel);
        cars.buy_Button = Obj("Buy_Button", panel);
        // No field holds the price label; it exists only as the first child of buy_Button.
        Label("Price_Text", cars.buy_Button);
        cars.carPrev_Button = Obj("CarPrev_Button", panel);
        cars.carPrev_Button.AddComponent<Image>();
        cars.carNext_Button = Obj("CarNext_Button", panel);
        cars.carNext_Button.AddComponent<Image>();
        cars.dollar_text = Label("Dollar_Text", panel);
        cars.power_Text = Label("Power_Text", panel);
        cars.weight_Text = Label("Weight_Text", panel);
        cars.torque_Text = Label("Torque_Text", panel);
        cars.damage_Text = Label("Damage_Text", panel);
        cars.lockedImage = Obj("Locked_Image", panel);
        cars.buyCar_Dailog = Obj("BuyCar_Dialog", active: false);
        cars.notEnoughCash_ForCar_Dialog = Obj("NotEnoughCash_Dialog", active: false);
    }

    /// <summary>The level in GameConstants.levelNo; the police escort only on levels 5 and 10.</summary>
    public static void Gameplay()
    {
        // Children of this inactive object are inactive in the hierarchy, so nothing on them runs
        // and Find skips them; Instantiate copies a child's own active flag, which is true, so
        // clones placed at the root are active.
        var prefabs = Obj("Prefabs", active: false);
        var explosion = Obj("Explosion", prefabs);
        var sounds = Sounds("blast");

        var gameOver = Obj("GameOver").AddComponent<GameOverScript>();
        gameOver.levelComplete_UI = Obj("LevelComplete_UI", active: false);
        gameOver.levelFailed_UI = Obj("LevelFailed_UI", active: false);

        // Its Awake picks the first passenger message from GameConstants.levelNo, which must
        // therefore be set before this scene loads.
        var gamePlay = Obj("GamePlay").AddComponent<GamePlayScript>();
        gamePlay.gameOverScript = gameOver;
        gamePlay.volo_Camera = Obj("Volo_Camera");
        gamePlay.GamePlay_UI = Obj("GamePlay_UI");
        gamePlay.PassengerObjective_UI = Obj("PassengerObjective_UI", active: false);
        gamePlay.storyText = Label("Story_Text", gamePlay.PassengerObjective_UI);

        // All five level scripts share these ten inactive objectives.
        var objectives = Enumerable.Range(0, 10).Select(i => Obj("Objective" + i, active: false)).ToArray();
        var level1 = Level<leve1>(objectives, gamePlay);
        var level2 = Level<level2>(objectives, gamePlay);
        var level3 = Level<Level3>(objectives, gamePlay);
        var level4 = Level<Level4>(objectives, gamePlay);
        var level5 = Level<Level5>(objectives, gamePlay);

        var player = Obj("Player", tag: "Player");
        var hummer = player.AddComponent<PlayerHummerScript>();
        hummer.gamePlayScript = gamePlay;
        hummer.gameOverScript = gameOver;
        hummer.Level1 = level1;
        hummer.level2 = level2;
        hummer.level3 = level3;
        hummer.level4 = level4;
        hummer.level5 = level5;
        var copter = player.AddComponent<coptor>();
        copter.Explosion = explosion;
        copter.fire = Obj("Fire", prefabs);
        // copter points back at the Player object that carries it.
        copter.copter = player;

        var passengerObject = Obj("passenger").At(10f, 0f);
        passengerObject.AddComponent<Animator>().enabled = false;
        // With the mover disabled the frame loop skips it, so the passenger stays at (10, 0, 0)
        // until a script enables it.
        Mover(passengerObject, 2f, 20f, 0f).enabled = false;
        var rider = passengerObject.AddComponent<passenger>();
        rider.gameplayScript = gamePlay;
        rider.Level1 = level1;
        rider.level2 = level2;
        rider.level3 = level3;
        rider.level4 = level4;
        rider.level5 = level5;

        var civilian = Obj("Civilian", tag: "civilian").At(0f, 20f);
        civilian.AddComponent<Animator>();
        Mover(civilian, 1.5f, 20f, 20f);
        civilian.AddComponent<Civilian>().gameOverScript = gameOver;

        var walker = Obj("Walker", tag: "civilian").At(0f, -20f);
        Mover(walker, 1.5f, -20f, -20f);
        walker.AddComponent<StopCivilian>().gamePlayScript = gamePlay;

        var gang = Obj("EnemyGang").At(30f, 0f);
        gang.AddComponent<Animator>();
        Mover(gang, 3f, 30f, 40f);
        gang.AddComponent<EnemyGang>();

        var blast = Obj("Explosions").At(40f, 0f).AddComponent<Explosions>();
        blast.explosion = explosion;
        blast.ExploidPosition = Obj("Debris", prefabs);
        blast.soundManager_Script = sounds;
        blast.cars = Obj("TrafficCars").At(45f, 5f);

        var police1 = Obj("PoliceCar1").At(0f, 50f);
        // Disabled at first; once enabled, speed 8 covers the 100 units to (0, 0, 150) in 12.5 s.
        Mover(police1, 8f, 0f, 150f).enabled = false;
        var escort = police1.AddComponent<PoliceDirectionLightScript>();
        escort.redLight = Obj("RedLight", police1);
        escort.blueLight = Obj("BlueLight", police1);
        escort.siren = Audio(police1, "siren");
        escort.tireRotation = Enumerable.Range(0, 4).Select(i => Obj("Tyre" + i, police1).AddComponent<AutoMoveAndRotate>()).ToArray();
        // The stub turns each tyre by 360 × 0.02 = 7.2 degrees about x per frame.
        foreach (var tyre in escort.tireRotation) tyre.rotateDegreesPerSecond = new Vector3(360f, 0f, 0f);

        var police2 = Obj("PoliceCar2").At(-5f, 50f);
        var lights = police2.AddComponent<PoliceLights>();
        lights.redLight = Obj("RedLight", police2);
        lights.blueLight = Obj("BlueLight", police2);
        lights.siren = Audio(police2, "siren");

        // levelNo is read while the scene is built, so on other levels no PoliceVan exists at all.
        if (GameConstants.levelNo == 5 || GameConstants.levelNo == 10)
        {
            var van = Obj("PoliceVan").At(3f, 50f).AddComponent<policeVanScript>();
            van.gameOverScript = gameOver;
            van.PoliceCar1 = police1.transform;
            van.PoliceCar2 = police2.transform;
            van.WayPoints = Obj("WayPoints");
        }

        Obj("Truck").At(50f, 0f).AddComponent<PlayerTruckScript>().gameOverScript = gameOver;

        var spinner = Obj("Spinner");
        // The RectTransform replaces the constructor's Transform and starts with no parent at the
        // origin, so it goes on before anything is placed or parented.
        spinner.AddComponent<RectTransform>();
        spinner.AddComponent<RectRotationScript>().rotationSpeed = 5f;
    }
}
