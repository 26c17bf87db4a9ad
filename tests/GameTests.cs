/*
 * Drives the game's scenes end to end under xUnit. Each test starts from cleared PlayerPrefs and
 * zeroed static state, loads a scene or level, and sends text commands (click, wait, enter, exit,
 * stay, hit, move, level) through Commands.Do. It then checks which objects are active, the UI
 * texts, the stored PlayerPrefs and the captured console log. Debug output is collected by
 * pointing Console.Out at a StringWriter, and Dispose puts the console back. Timing checks bracket
 * each expected moment: a wait just short of it, then a 0.02 step that crosses it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in and GameConstants are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the host's own scenes and drives them with the host's commands, starting from
/// empty PlayerPrefs and fresh GameConstants. Debug.Log lines are read from the console.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Collects every console line written during one test; each test gets a new instance and
    /// writer, so counts never include another test's lines.
    /// </summary>
    readonly StringWriter log = new StringWriter();
    /// <summary>
    /// Keeps the real console writer from before redirection so Dispose can restore it.
    /// </summary>
    readonly TextWriter console = Console.Out;

    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test; static
    /// flags would otherwise carry over from the previous one.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        // carNo starts at 0 here, but the car selection screen sets it to 1 on load, as the later
        // asserts show.
        GameConstants.levelNo = GameConstants.carNo = 0;
        GameConstants.isGameOver = GameConstants.levelComplete = GameConstants.Pickup = false;
        GameConstants.StartPoint = GameConstants.crashed = GameConstants.CivilianDie = false;
        GamePlayScript.comingFromLS = false;
        Scenes.Register();
        // Redirected last, so only output from the test body itself lands in log.
        Console.SetOut(log);
    }

    public void Dispose() => Console.SetOut(console);

    /// <summary>
    /// Runs the commands in the order given, one after another, so a list reads as a timed script.
    /// </summary>
    static void Do(params string[] commands)
    {
        foreach (var command in commands) Commands.Do(command);
    }

    /// <summary>
    /// Relies on GameObject.Find returning null for a missing or inactive object, so hidden panels
    /// also count as not active.
    /// </summary>
    static bool Active(string name) => GameObject.Find(name) != null;
    static Transform Find(string name) => GameObject.Find(name).transform;
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    /// <summary>
    /// Returns null when no such component exists, which lets Assert.Null check that a scene has
    /// not loaded yet.
    /// </summary>
    static T Script<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    /// <summary>
    /// Counts lines that contain the text anywhere, so a prefix such as "ads:" matches every ads
    /// line.
    /// </summary>
    int Logged(string line) => log.ToString().Split('\n').Count(l => l.Contains(line));

    [Fact]
    public void Splash_FillsLogo_PlaysSound_RequestsAds_ThenLoadsMainMenu()
    {
        Engine.Load("Splash");
        var logo = Script<SplashScreen>().Logo;
        var sound = Script<SplashScreen>().GetComponent<AudioSource>();

        // The waits of 0.18 and 0.02 put the clock just before and then at 0.2 s, pinning when the
        // sound starts.
        Do("wait 0.18");
        Assert.False(sound.isPlaying);
        Do("wait 0.02");
        Assert.True(sound.isPlaying);
        // Totals of 1.18 s and then 1.2 s: there is no ads line before 1.2 s, and exactly one
        // banner line and one interstitial line at it, with the logo 0.9 filled.
        Do("wait 0.98");
        Assert.Equal(0, Logged("ads:"));
        Do("wait 0.02");
        Assert.Equal(1, Logged("ads: banner created"));
        Assert.Equal(1, Logged("ads: interstitial loaded"));
        Assert.Equal(0.9f, logo.fillAmount, 3);

        // Another 2.98 plus 0.02 brings the total to 4.2 s, when car selection appears and the
        // logo is full.
        Do("wait 2.98");
        Assert.Null(Script<CarSelectionScript>());
        Do("wait 0.02");
        Assert.NotNull(Script<CarSelectionScript>());
        Assert.False(Active("SplashScreen"));
        Assert.Equal(1f, logo.fillAmount);
    }

    [Fact]
    public void CarSelection_ShowsCashAndSpecs_LocksUnboughtCars_GreysTheEnds()
    {
        PlayerPrefs.SetInt("cash", 500);
        // Car 0 needs no purchase, and the car2 key unlocks the third car.
        PlayerPrefs.SetInt("car2", 1);
        Engine.Load("MainMenu");
        Assert.Equal("500", Text("Dollar_Text"));
        Assert.Equal(new[] { "300 hp", "1400 kg", "400 Nm", "40%" }, new[] { Text("Power_Text"), Text("Weight_Text"), Text("Torque_Text"), Text("Damage_Text") });
        Assert.Equal(Color.gray, Find("CarPrev_Button").GetComponent<Image>().color);
        // carNo is the shown index plus one, so car 0 on show gives 1.
        Assert.Equal(1, GameConstants.carNo);

        Do("click CarSelectionScript NextCar");
        Assert.Equal(new[] { "450 hp", "30%", "800" }, new[] { Text("Power_Text"), Text("Damage_Text"), Text("Price_Text") });
        Assert.True(Active("Locked_Image") && Active("Buy_Button") && Active("Vehicle1"));
        Assert.False(Active("Play_Button") || Active("Vehicle0"));
        Assert.Equal(Color.white, Find("CarPrev_Button").GetComponent<Image>().color);
        // A locked car on display leaves carNo at the last unlocked car.
        Assert.Equal(1, GameConstants.carNo);

        // Car 2 is owned through car2, so carNo becomes 2 + 1 = 3 and the buy controls hide.
        Do("click CarSelectionScript NextCar");
        Assert.True(Active("Play_Button"));
        Assert.False(Active("Locked_Image") || Active("Buy_Button"));
        Assert.Equal(3, GameConstants.carNo);

        // The last car greys the next button, just as the first car greyed the previous button.
        Do("click CarSelectionScript NextCar");
        Assert.Equal(Color.gray, Find("CarNext_Button").GetComponent<Image>().color);
    }

    [Fact]
    public void CarSelection_PreviousAtFirstCarAndNextAtLastCar_ChangeNothing()
    {
        Engine.Load("MainMenu");
        Do("click CarSelectionScript PreviousCar");
        Assert.True(Active("Vehicle0"));
        Assert.Equal("300 hp", Text("Power_Text"));

        // Four presses from car 0: three reach car 3 and the fourth is ignored; cars 1 to 3 are
        // locked, so carNo stays 1.
        Do("click CarSelectionScript NextCar", "click CarSelectionScript NextCar", "click CarSelectionScript NextCar", "click CarSelectionScript NextCar");
        Assert.True(Active("Vehicle3"));
        Assert.Equal("800 hp", Text("Power_Text"));
        Assert.Equal(1, GameConstants.carNo);
    }

    [Fact]
    public void Purchase_ConfirmedWithEnoughCash_DeductsAndUnlocks_TooLittleCash_OpensNotEnoughDialog()
    {
        // Cash equal to car 1's price of 800 is enough to buy it.
        PlayerPrefs.SetInt("cash", 800);
        Engine.Load("MainMenu");
        Do("click CarSelectionScript NextCar", "click CarSelectionScript PurchaseCar");
        Assert.True(Active("BuyCar_Dialog"));

        Do("click CarSelectionScript Yes_BuyCar_Button");
        Assert.False(Active("BuyCar_Dialog"));
        // A price equal to the cash leaves 0.
        Assert.Equal(0, PlayerPrefs.GetInt("cash"));
        Assert.Equal("0", Text("Dollar_Text"));
        Assert.Equal(1, PlayerPrefs.GetInt("car1"));
        // Buying car 1 also selects it: index 1 plus one gives 2.
        Assert.Equal(2, GameConstants.carNo);
        Assert.True(Active("Play_Button"));
        Assert.False(Active("Locked_Image"));

        // Car 2 with 0 cash left opens the not-enough dialog instead of the buy dialog.
        Do("click CarSelectionScript NextCar", "click CarSelectionScript PurchaseCar");
        Assert.True(Active("NotEnoughCash_Dialog"));
        Assert.False(Active("BuyCar_Dialog"));
        Do("click CarSelectionScript DialogBackButton_OnClick");
        Assert.False(Active("NotEnoughCash_Dialog"));
    }

    [Fact]
    public void Purchase_No_ClosesDialog_KeepsCashAndLock()
    {
        PlayerPrefs.SetInt("cash", 1000);
        Engine.Load("MainMenu");
        Do("click CarSelectionScript NextCar", "click CarSelectionScript PurchaseCar", "click CarSelectionScript No_BuyCar_Button");
        Assert.False(Active("BuyCar_Dialog"));
        Assert.Equal(1000, PlayerPrefs.GetInt("cash"));
        // An unset car1 key reads as the default 0, so the car stays unbought.
        Assert.Equal(0, PlayerPrefs.GetInt("car1"));
        Assert.True(Active("Locked_Image"));
    }

    [Fact]
    public void LetsStart_ShowsAndReloadsAd_SavesPrefs_ShowsLoading_ThenLevelSelection()
    {
        // Deleting the file first means the cash line can only come from the save that LetsStart
        // does.
        File.Delete("PlayerPrefs.txt");
        PlayerPrefs.SetInt("cash", 700);
        Engine.Load("MainMenu");
        Do("click CarSelectionScript LetsStart");
        Assert.Equal("buttonClick", Script<SoundManagerScript>().audioSource.clip.name);
        Assert.True(GamePlayScript.comingFromLS);
        var text = log.ToString();
        // The shown line must come before the last loaded line, so a new interstitial is loaded
        // after one is shown.
        Assert.True(text.IndexOf("interstitial shown") < text.LastIndexOf("interstitial loaded"));
        Assert.Contains("cash=700", File.ReadAllLines("PlayerPrefs.txt"));
        Assert.True(Active("Loading_UI"));

        // Loading stays up through 1.98 s and gives way to level selection at 2 s.
        Do("wait 1.98");
        Assert.True(Active("Loading_UI"));
        Do("wait 0.02");
        Assert.False(Active("Loading_UI") || Active("CarSelection_UI"));
        Assert.True(Active("LevelSelection_UI"));
    }

    [Fact]
    public void Back_ShowsMainMenu_PlaysTransitionBackwardsFromItsEnd()
    {
        Engine.Load("MainMenu");
        Do("click CarSelectionScript BackButton_OnClick");
        Assert.True(Active("MainMenu_UI"));
        Assert.False(Active("CarSelection_UI"));
        var animation = Script<MainMenuScript>().animationComponent;
        // Playing backwards from the end means time starts at the clip's length and speed is -1.
        Assert.Equal(animation["MM_To_CS"].length, animation["MM_To_CS"].time);
        Assert.Equal(-1f, animation["MM_To_CS"].speed);
        Assert.True(animation.isPlaying);
    }

    [Fact]
    public void Level1_CallPickupPassengerAndFinish_CompleteTheLevel()
    {
        // A wait of 1 and then 11 puts the story change and the flying camera's return at 12 s
        // after the call.
        Do("level 1", "click leve1 Calling_Camera", "wait 1");
        Assert.True(Active("Objective2") && Active("PassengerObjective_UI"));
        Assert.False(Active("Volo_Camera"));
        Do("wait 11");
        Assert.Equal(LevelConstants.CallObjective[0], Script<GamePlayScript>().storyText.text);
        Assert.True(Active("Volo_Camera"));
        Assert.False(Active("Objective2"));

        Do("enter Player Pickup", "wait 1");
        Assert.True(Active("Objective0"));
        // The passenger starts moving within a second of the player's pickup entry and is hidden
        // once it reaches the pickup itself.
        var start = Find("passenger").position;
        Do("wait 1");
        Assert.NotEqual(start, Find("passenger").position);
        Do("enter passenger Pickup");
        Assert.False(Active("passenger"));
        Do("wait 1");
        Assert.True(Active("Objective3") && Active("Volo_Camera"));
        Assert.False(Active("Objective0"));

        // The complete panel appears 5 s after the finish entry; cash starts at 0, so 300 is the
        // level 1 reward.
        Do("enter Player Finish", "wait 4.98");
        Assert.False(Active("LevelComplete_UI"));
        Do("wait 0.02");
        Assert.True(Active("LevelComplete_UI") && Active("Objective1"));
        Assert.Equal(300, PlayerPrefs.GetInt("cash"));
    }

    [Theory]
    [InlineData(2, "level2")]
    [InlineData(3, "Level3")]
    [InlineData(4, "Level4")]
    [InlineData(5, "Level5")]
    public void Levels2To5_TwoPassengerCalls_DropAndFinish_CompleteTheLevel(int level, string script)
    {
        Do("level " + level, $"click {script} Calling_Camera", "wait 12");
        var story = Script<GamePlayScript>().storyText;
        // The first call's story index is level*2-3 and the second's is level*2-2, so level 2 uses
        // 1 and 2 and level 5 uses 7 and 8; level 1 used index 0.
        Assert.Equal(LevelConstants.CallObjective[level * 2 - 3], story.text);
        Assert.True(Active("Volo_Camera"));

        Do("enter Player Pickup", "wait 1");
        Assert.True(Active("Objective2"));
        Do("enter passenger Pickup", "wait 1");
        Assert.True(Active("Objective3"));
        Assert.False(Active("Objective2"));

        Do("enter Player finishPoint1", "wait 10");
        Assert.Equal(LevelConstants.CallObjective[level * 2 - 2], story.text);
        Do("enter Player pickup2", "wait 4");
        Assert.True(Active("Objective8"));
        Assert.False(Active("Objective3"));

        Do("enter Player Finish", "wait 5");
        Assert.True(Active("LevelComplete_UI") && Active("Objective9"));
        // Cash starts at 0, so it equals the reward stored at index level-1.
        Assert.Equal(LevelConstants.levelReward[level - 1], PlayerPrefs.GetInt("cash"));
    }

    [Fact]
    public void SecondPickupEntry_WhilePickupIsSet_DoesNothing()
    {
        Do("level 2", "enter Player Pickup", "enter Player Pickup");
        // The log text is matched as written; a single line proves the second entry was ignored
        // while Pickup was set.
        Assert.Equal(1, Logged("Camera tigger"));
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(3, false)]
    public void FinishPoint1_ClearsPickup_OnLevels2To5Only(int level, bool pickupAfter)
    {
        // On level 1 Pickup stays true after finishPoint1; on level 3 it is cleared.
        Do("level " + level, "enter Player Pickup", "enter Player finishPoint1");
        Assert.Equal(pickupAfter, GameConstants.Pickup);
    }

    [Fact]
    public void LevelComplete_PaysReward_LevelFailed_ShowsItsPanel_BothEndTheGame()
    {
        PlayerPrefs.SetInt("cash", 100);
        Do("level 3", "click GameOverScript LevelComplete");
        Assert.True(GameConstants.isGameOver && GameConstants.levelComplete);
        Assert.True(Active("LevelComplete_UI"));
        // 100 starting cash plus the level 3 reward gives 800, so that reward is 700.
        Assert.Equal(800, PlayerPrefs.GetInt("cash"));

        // Reloading the level clears both game-over flags before the failure path is tried.
        Do("level 3");
        Assert.False(GameConstants.isGameOver || GameConstants.levelComplete);
        Do("click GameOverScript LevelFailed");
        Assert.True(GameConstants.isGameOver);
        Assert.True(Active("LevelFailed_UI"));
        Assert.False(Active("LevelComplete_UI"));
    }

    [Fact]
    public void Civilian_PausesWhileSomeoneIsInside_WalksOn_DiesOnHit_FailsLevelTwoSecondsLater()
    {
        // The civilian halts while the player is inside its trigger and walks on after the player
        // leaves.
        Do("level 1", "enter Civilian Player", "wait 1");
        var civilian = Find("Civilian");
        var stopped = civilian.position;
        Do("wait 1");
        Assert.Equal(stopped, civilian.position);
        Do("exit Civilian Player", "wait 1");
        Assert.NotEqual(stopped, civilian.position);

        // Another civilian staying in the trigger also holds it in place.
        Do("stay Civilian civilian");
        stopped = civilian.position;
        Do("wait 1");
        Assert.Equal(stopped, civilian.position);

        Do("exit Civilian civilian", "hit Civilian Player");
        Assert.True(GameConstants.CivilianDie);
        Assert.True(civilian.GetComponent<Animator>().GetBool("die"));
        stopped = civilian.position;
        // After the hit the civilian stays put even when the player leaves, and the fail panel is
        // absent at 1.98 s and shown at 2 s.
        Do("exit Civilian Player", "wait 1.98");
        Assert.Equal(stopped, civilian.position);
        Assert.False(Active("LevelFailed_UI"));
        Do("wait 0.02");
        Assert.True(Active("LevelFailed_UI"));
    }

    [Fact]
    public void CivilianReachingStop_IsRemoved_AndFlyingCameraReturns()
    {
        Do("level 1", "click leve1 Calling_Camera", "wait 1");
        Assert.False(Active("Volo_Camera"));
        Do("enter Walker Stop");
        Assert.False(Active("Walker"));
        Assert.True(Active("Volo_Camera"));
    }

    [Fact]
    public void CopterHittingBuilding_SpawnsExplosionAndFollowingFire_FailsLevelOnce()
    {
        Do("level 1", "enter Player Building");
        Assert.True(Active("Explosion(Clone)"));
        // The fire's position matches the player's after the move; the single fail line after a
        // full second shows the failure is not repeated.
        Do("move Player 5 0 5");
        Assert.Equal(new Vector3(5f, 0f, 5f), Find("Fire(Clone)").position);
        Do("wait 1");
        Assert.True(Active("LevelFailed_UI"));
        Assert.Equal(1, Logged("level failed panel shown"));
    }

    [Fact]
    public void AfterGameOver_CivilianCopterAndTruck_IgnoreThePlayer()
    {
        Do("level 1", "click GameOverScript LevelFailed");
        // Each of these contacts would change the level outside game over; cash still at 0 shows
        // the truck paid no reward.
        Do("hit Civilian Player", "enter Player Building", "enter Truck finaldestination", "wait 3");
        Assert.False(GameConstants.CivilianDie);
        Assert.False(Active("Explosion(Clone)"));
        Assert.False(Active("LevelComplete_UI"));
        Assert.Equal(0, PlayerPrefs.GetInt("cash"));
    }

    [Fact]
    public void Explosions_DelayBlastsHere_TrafficCarSpawnsDebrisAtTheCars()
    {
        Do("level 1", "click Explosions Delay");
        // Delay places both the explosion and the debris at 40,0,0; a traffic car contact keeps
        // the explosion there but puts the debris at 45,0,5.
        Assert.Equal(new Vector3(40f, 0f, 0f), Find("Explosion(Clone)").position);
        Assert.Equal(new Vector3(40f, 0f, 0f), Find("Debris(Clone)").position);
        Assert.Equal("blast", Script<SoundManagerScript>().audioSource.clip.name);

        Do("level 1", "enter Explosions trafficCar");
        Assert.Equal(new Vector3(40f, 0f, 0f), Find("Explosion(Clone)").position);
        Assert.Equal(new Vector3(45f, 0f, 5f), Find("Debris(Clone)").position);
    }

    [Theory]
    [InlineData("enter")]
    [InlineData("hit")]
    public void EnemyGang_StopsWhenThePlayerReachesOrHitsIt(string contact)
    {
        // Both trigger entry and collision stop the gang, freezing its position and disabling its
        // Animator.
        Do("level 1", contact + " EnemyGang Player");
        var gang = Find("EnemyGang");
        var stopped = gang.position;
        Do("wait 1");
        Assert.Equal(stopped, gang.position);
        Assert.False(gang.GetComponent<Animator>().enabled);
    }

    [Fact]
    public void Escort_StartLineSendsPoliceAlong_PickupCompletes_TyresStop()
    {
        // On level 5 the police car waits at z 50 with the waypoints hidden until the van crosses
        // the start line.
        Do("level 5", "wait 1");
        var car = Find("PoliceCar1");
        Assert.Equal(new Vector3(0f, 0f, 50f), car.position);
        Assert.False(Active("WayPoints"));

        Do("enter PoliceVan StartLine", "wait 1");
        Assert.True(car.position.z > 50f);
        Assert.True(Script<PoliceDirectionLightScript>().siren.isPlaying);
        Assert.Equal(800f, Script<PoliceDirectionLightScript>().blueLight.transform.eulerAngles.y, 1);
        Assert.Equal(800f, Script<PoliceLights>().redLight.transform.eulerAngles.y, 1);

        // The complete panel shows within one 0.02 step of the van's pickup entry, and the tyres
        // stop turning after it.
        Do("move PoliceVan 0 0 55", "enter PoliceVan Pickup", "wait 0.02");
        Assert.True(Active("LevelComplete_UI"));
        Assert.False(Active("LevelFailed_UI"));
        var tyre = Find("Tyre0");
        var angle = tyre.eulerAngles;
        Do("wait 1");
        Assert.Equal(angle, tyre.eulerAngles);
    }

    [Fact]
    public void Escort_MoreThan25BehindThePoliceCar_FailsTheLevelOnce()
    {
        Do("level 10", "wait 1");
        Assert.False(Active("LevelFailed_UI"));
        // A full second after the van falls behind, the fail message is counted only once.
        Do("move PoliceVan -5 0 76", "wait 1");
        Assert.True(Active("LevelFailed_UI"));
        Assert.Equal(1, Logged("Level failed."));
    }

    [Fact]
    public void TruckAtFinalDestination_CompletesTheLevel()
    {
        Do("level 2", "enter Truck finaldestination");
        Assert.True(Active("LevelComplete_UI"));
        // Cash going from 0 to 500 gives the level 2 reward.
        Assert.Equal(500, PlayerPrefs.GetInt("cash"));
    }

    [Fact]
    public void Spinner_TurnsItsRectTransformEveryPhysicsStep()
    {
        Do("level 1", "wait 1");
        // After one second of physics steps, the spinner's z angle reads 250.
        Assert.Equal(250f, Find("Spinner").eulerAngles.z, 3);
    }
}
