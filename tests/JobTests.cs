/*
 * These tests drive the game's scenes by loading a level through Host.Load and feeding it text
 * commands ("wait", "tap", "move", "send", "key", "gizmos") through Host.Do. They then check what
 * the scene shows: whether objects are active, label text, playing animations, script statics and
 * messages gathered from Engine.Report. Play resets every writable static of the game assembly to
 * its captured start value before loading, so a second Play inside one test restarts both the
 * scene and the statics. Do continues the current scene without resetting anything.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of the game, each on the scene that example/ builds and plays from its commands,
/// then the rules that the jobs rest on.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Every message Engine.Report sends while this instance runs. xUnit builds a new instance per
    /// test, so the list starts empty each test, but a second Play in the same test keeps appending
    /// to it.
    /// </summary>
    readonly List<string> seen = new List<string>();

    /// <summary>
    /// Bus tests reuse these commands to reach a level 3 state where the stop has been served: wait
    /// out the intro, drive, brake at the stop, press the stop button, move on and open the door.
    /// </summary>
    static readonly string[] ServeStop = { "wait 4", "tap racebus", "wait 1.6", "tap breakbus", "tap btnbusstop",
        "tap racebus", "wait 1", "tap dooropen", "wait 3.5" };
    /// <summary>
    /// These commands continue from ServeStop. The bus test expects "green" to be shown once they
    /// finish.
    /// </summary>
    static readonly string[] WaitForGreen = { "tap racebus", "wait 2.3", "tap breakbus", "wait 14", "tap racebus" };

    /// <summary>The scripts' statics as the game starts; they outlive a scene load, so each test restores them.</summary>
    static readonly Dictionary<FieldInfo, object> coldStart = typeof(TimeController).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));

    /// <summary>
    /// Statics are restored before the load so scripts start from their initial values. The report
    /// hook is set before the load so messages from loading and from the commands both land in
    /// seen.
    /// </summary>
    void Play(int level, params string[] commands)
    {
        // Constants and readonly statics were left out of the capture, so only assignable fields
        // are written back here.
        foreach (var field in coldStart) field.Key.SetValue(null, field.Value);
        Engine.Report = seen.Add;
        Host.Load(level);
        Do(commands);
    }

    /// <summary>
    /// Runs the commands in order against the scene already loaded.
    /// </summary>
    static void Do(params string[] commands) { foreach (var c in commands) Host.Do(c); }
    static GameObject O(string name) { return GameObject.Find(name); }
    static bool Shown(string name) { return O(name).activeInHierarchy; }
    static string Text(string name) { return O(name).GetComponent<TextMesh>().text; }
    /// <summary>
    /// Looked up again on each use, so it always reads the component in the current scene.
    /// </summary>
    static TimeController Timer { get { return O("MainCamera").GetComponent<TimeController>(); } }

    /// <summary>
    /// Passes when the object's forward vector is within 0.001 of the normalized direction to the
    /// target. For example, with who at the origin and what at (0,0,10), forward must be about
    /// (0,0,1).
    /// </summary>
    static void AssertFaces(string who, string what)
    {
        var expected = (O(what).transform.position - O(who).transform.position).normalized;
        Assert.True((O(who).transform.forward - expected).magnitude < 1e-3, who + " does not face " + what);
    }

    [Fact]
    public void Intro_HidesAfterThreeSecondsThenEnablesPauseAndCountdown()
    {
        // The intro lasts 3 seconds. At 2.9 s MD is still shown and the timer is off; after 0.2 s
        // more both have flipped.
        Play(3, "wait 2.9");
        Assert.True(Shown("MD"));
        Assert.False(Timer.enabled);
        Do("wait 0.2");
        Assert.False(Shown("MD"));
        Assert.True(O("buttonPaused").GetComponent<BoxCollider>().enabled);
        Assert.True(Timer.enabled);
    }

    [Fact]
    public void Countdown_ShowsTimeLeftThenFails()
    {
        Play(3, "wait 4");
        // The timer starts at 3 s, so by 4 s about one second of the 100 has gone. The label shows
        // the whole part, for example 98.7 gives "98/100".
        Assert.InRange(Timer.timeToCompleteLevel, 98f, 99.1f);
        Assert.Equal((int)Timer.timeToCompleteLevel + "/100", Text("timeTM"));
        // A further 100 s uses up the countdown, which shows the failed dialog and stops time.
        Do("wait 100");
        Assert.True(Shown("failedDialog"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Countdown_HoldsWhilePausedAndFailsOnce()
    {
        Play(3, "wait 4", "tap buttonPaused");
        float left = Timer.timeToCompleteLevel;
        // Time scale is set back to 1, so a held countdown can only come from the paused state.
        Time.timeScale = 1;
        Do("wait 10");
        Assert.Equal(left, Timer.timeToCompleteLevel);

        // Once the level has failed, a hidden failed dialog stays hidden, so failing happens only
        // once.
        Play(3, "wait 105");
        O("failedDialog").SetActive(false);
        Do("wait 1");
        Assert.False(Shown("failedDialog"));
    }

    [Fact]
    public void Cash_ShowsTheScenesAmountAndOtherScenesKeepTheirText()
    {
        // Level 12 shows its amount; level 13 shows zero.
        Play(12, "wait 4");
        Assert.Equal("650 $", Text("cashh"));
        Play(13, "wait 4");
        Assert.Equal("0 $", Text("cashh"));
    }

    [Fact]
    public void PauseButton_ShowsDialogAndAdAndStopsTime()
    {
        Play(3, "wait 4", "tap buttonPaused");
        Assert.True(Shown("pausedDialog"));
        Assert.Contains("ad would show at Default", seen);
        Assert.True(TimeController.isGamePaused);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TankFire_KnocksOutTheEnemyInFrontAfterEachCooldown()
    {
        // The first shot hides fire, shows firepause, removes tank2 and counts one enemy. After
        // the 9.5 s cooldown, fire is offered again and the next shot removes tank3.
        Play(8, "wait 4", "tap fire");
        Assert.False(Shown("fire"));
        Assert.True(Shown("firepause"));
        Assert.False(Shown("tank2"));
        Assert.True(Shown("tank3"));
        Assert.Equal(1, playsript.enemycounter);
        Do("wait 9.5");
        Assert.True(Shown("fire"));
        Assert.False(Shown("firepause"));
        Do("tap fire");
        Assert.False(Shown("tank3"));
        Assert.Equal(2, playsript.enemycounter);
    }

    [Fact]
    public void MeleeAttack_HitsTheTouchedEnemyWithAxeThenRod()
    {
        // Moving the player to z -30 puts it in contact with the enemy. The axe hit plays attack2
        // and counts 1; after 2.2 s the dragon is idle, and the rod hit counts 2 and plays the
        // punch sound.
        Play(3, "wait 4", "move player 0 0 -30", "tap fire2");
        Assert.True(Shown("axe"));
        Assert.False(Shown("rod"));
        Assert.Equal("attack2", O("dragon").animation.playing);
        Assert.Equal(1, TimeController.elephanthealthcounter);
        Do("wait 2.2");
        Assert.Equal("idle", O("dragon").animation.playing);
        Do("tap fire3");
        Assert.True(Shown("rod"));
        Assert.Equal(2, TimeController.elephanthealthcounter);
        Assert.Contains("MainCamera sounds punch", seen);
    }

    [Fact]
    public void MeleeAttack_CooldownStopsASecondHitAndLeavingStopsHits()
    {
        // Within the cooldown the second fire2 and the fire3 add nothing. After 2.1 s fire3
        // counts, and once the player is back at the origin no further hit counts.
        Play(3, "wait 4", "move player 0 0 -30", "tap fire2", "tap fire2", "tap fire3");
        Assert.Equal(1, TimeController.elephanthealthcounter);
        Do("wait 2.1", "tap fire3");
        Assert.Equal(2, TimeController.elephanthealthcounter);
        Do("move player 0 0 0", "wait 2.1", "tap fire3");
        Assert.Equal(2, TimeController.elephanthealthcounter);

        // Braking before the hit does not stop the first attack from counting.
        Play(3, "wait 4", "move player 0 0 -30", "tap breakbus", "tap fire2");
        Assert.Equal(1, TimeController.elephanthealthcounter);
    }

    [Fact]
    public void Bus_ServesTheStopWaitsForGreenAndFinishes()
    {
        Play(3, ServeStop);
        Assert.False(Shown("humandeactive"));
        Assert.True(Shown("humanactive"));
        Assert.True(O("busdoor1").GetComponent<Animator>().enabled);
        Assert.True(Shown("racebus"));
        Do(WaitForGreen);
        Assert.True(Shown("green"));
        // After green, fire1 followed by 20 s starts the bus animation and succeeds without
        // failing.
        Do("wait 5", "tap fire1", "wait 20");
        Assert.True(O("bus").GetComponent<Animator>().enabled);
        Assert.True(Shown("successDialog"));
        Assert.False(Shown("failedDialog"));
    }

    [Fact]
    public void Bus_FailsOnMissedStopEarlySignalOrBuilding()
    {
        // Driving past the stop without serving it fails the level.
        Play(3, "wait 4", "tap racebus", "wait 5");
        Assert.True(Shown("busstopbreak"));
        Assert.True(Shown("failedDialog"));

        Play(3, ServeStop);
        // Driving on after the stop without waiting for green fails at the signal.
        Do("tap racebus", "wait 8");
        Assert.True(Shown("traficsbreak"));
        Assert.True(Shown("failedDialog"));

        Play(3, ServeStop);
        Do(WaitForGreen);
        // Skipping fire1 after green ends in the explosion, while traficsbreak stays hidden, which
        // tells this case apart from the signal failure.
        Do("wait 12");
        Assert.False(Shown("traficsbreak"));
        Assert.True(O("bus").GetComponent<blast>().enabled);
        Assert.True(Shown("explosion"));
        Assert.True(Shown("failedDialog"));
    }

    [Fact]
    public void Arrow_FollowsTheCarStages()
    {
        // The arrow first points at the car; moving the player to x 10 and then x 20 switches it
        // to destination and then enemy2.
        Play(3);
        AssertFaces("arrow", "car");
        Do("move player 10 0 0");
        AssertFaces("arrow", "destination");
        Do("move player 20 0 0");
        AssertFaces("arrow", "enemy2");
    }

    [Fact]
    public void Arrow_EnemyStagesWinOverVehicleStages()
    {
        Play(7);
        // Setting the counter directly and waiting one frame is enough for the arrow to pick
        // enemy1.
        firearea.counter = 1;
        Do("wait 0.1");
        AssertFaces("arrow", "enemy1");

        // After the first shot, the arrow points at the tank that is left.
        Play(8, "wait 4", "tap fire", "wait 0.1");
        Assert.Equal(0, CollisionDetection.counterarrowtank);
        AssertFaces("arrow", "tank3");
    }

    [Fact]
    public void ScoreLabel_ShowsCounterOnlyInItsScenes()
    {
        // Level 10 shows the counter; level 4 leaves the label empty.
        Play(10);
        firearea.counter = 3;
        Do("wait 0.1");
        Assert.Equal("3", Text("count"));
        Play(4);
        firearea.counter = 3;
        Do("wait 0.1");
        Assert.Equal("", Text("count"));
    }

    [Fact]
    public void Enemy_ChasesTargetAndStopsOnIt()
    {
        // enemy1 is near z 15 after 5 s and rests exactly at the origin 20 s later.
        Play(3, "wait 5");
        Assert.InRange(O("enemy1").transform.position.z, 14.9f, 15.1f);
        Do("wait 20");
        Assert.Equal(0, O("enemy1").transform.position.magnitude);
    }

    [Fact]
    public void IntroWalk_StopsAfterThreeSeconds()
    {
        // The walker moves for 3 s, ends near z 3 and then stays still.
        Play(3, "wait 2");
        Assert.True(O("personwalk").GetComponent<CharterScript>().enabled);
        Do("wait 2");
        Assert.False(O("personwalk").GetComponent<CharterScript>().enabled);
        float z = O("personwalk").transform.position.z;
        Assert.InRange(z, 2.9f, 3.1f);
        Do("wait 2");
        Assert.Equal(z, O("personwalk").transform.position.z);
    }

    [Fact]
    public void PathGizmos_JoinConsecutiveChildren()
    {
        // Three path points yield exactly two lines, one for each consecutive pair, written with
        // two decimals.
        Play(3, "gizmos");
        Assert.Equal(new[] { "line (200.00, 0.00, 0.00) to (210.00, 0.00, 0.00)", "line (210.00, 0.00, 0.00) to (210.00, 0.00, 10.00)" },
            seen.Where(s => s.StartsWith("line")));
    }

    [Fact]
    public void Utils_ScaleTheLayoutAndReportEscape()
    {
        // The scaling is 1.6 across and 1.5 down, for example 400 to 640 and 240 to 360.
        Assert.Equal(640, Utils.getX(400));
        Assert.Equal(360, Utils.getY(240));
        Assert.Equal(640, Utils.percX(400));
        Assert.Equal(360, Utils.percY(240));
        Play(3, "key escape");
        Assert.Contains("back key pressed", seen);
    }

    [Fact]
    public void Mybutton_HitsOnlyTheNearestCollider()
    {
        Play(3, "wait 4");
        var fire = O("fire").transform.position;
        // With the mouse over fire, both overloads report a hit.
        Input.mousePosition = Camera.main.WorldToScreenPoint(fire);
        Assert.True(Mybutton.HitChecker(O("fire")));
        Assert.True(Mybutton.HitChecker(O("fire"), Camera.main));
        // Invariant formatting keeps '.' as the decimal separator. Placing the car at the button's
        // x and y but at z -95 puts it in front, so the ray reaches the car first.
        Do(System.FormattableString.Invariant($"move car {fire.x} {fire.y} -95"));
        Assert.False(Mybutton.HitChecker(O("fire")));
        Assert.False(Mybutton.HitChecker(O("fire"), Camera.main));
        Assert.True(Mybutton.HitChecker(O("car")));
    }

    [Fact]
    public void PlayButton_LoadsSceneOne()
    {
        // Sending play to Btn_Play on scene 0 loads scene 1.
        Play(0, "send play Btn_Play");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Contains("scene 1 loaded", seen);
    }

    [Fact]
    public void BackKey_LoadsSceneZero()
    {
        // Escape after the intro goes back to scene 0.
        Play(3, "wait 4", "key escape");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void Camera_TurnsToThirdTargetAndBack()
    {
        // SetTar3 turns the camera to humandeactive, and SetTar turns it back to the bus.
        Play(3, "send MainCamera SetTar3");
        AssertFaces("MainCamera", "humandeactive");
        Do("send MainCamera SetTar");
        AssertFaces("MainCamera", "bus");
    }

    [Fact]
    public void DiggerAndCraneButtons()
    {
        // The digger button hides its icon, shows pizzaboy and turns the camera back to the bus.
        Play(3, "wait 4", "send MainCamera SetTar3", "tap digger");
        Assert.False(Shown("diggerIcon"));
        Assert.True(Shown("pizzaboy"));
        AssertFaces("MainCamera", "bus");
        Do("tap fixCrane");
        Assert.Equal("animation", O("fixAnim").animation.playing);
        Assert.False(Shown("fixCrane"));
        Assert.Contains("Coroutine 'fixcran' couldn't be started", seen);
    }
}
