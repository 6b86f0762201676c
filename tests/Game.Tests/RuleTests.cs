/*
 * Checks the game's rules through table-driven cases that each set player prefs or object fields,
 * load a scene or run frames, and compare the result with expected values. The cases cover star
 * bands, level and truck unlocks, checkpoint picks, finish triggers, scoring, engine sound,
 * driving, rival steering, stuck-car lifting and the end screen. Within a loop, each case
 * overwrites the prefs and fields it depends on before reloading or rerunning, so no case depends
 * on the one before it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : GameTest
{
    /// <summary>
    /// Single over all 46 entries asserts that exactly one checkpoint is active, and throws if none
    /// or several are.
    /// </summary>
    static int ActiveCheckpoint(activeSuv race) => Enumerable.Range(0, 46).Single(i => race.g[i].activeSelf);

    [Fact]
    public void StarBandsAndUnlockThresholds()
    {
        // Each case clears the prefs first, so only one key holds a score. The pairs sit one point
        // apart on each boundary: 6000 gives 0 stars and 6001 gives 1; 12000 gives 1 and 12001
        // gives 2.
        foreach ((string key, int score, int stars) in new[]
        {
            ("checkpointStar", 6000, 0), ("checkpointStar", 6001, 1), ("checkpointStar", 12000, 1), ("checkpointStar", 12001, 2),
            ("checkpointStar", 16000, 2), ("checkpointStar", 16001, 3), ("OffroadStar", 18000, 2), ("OffroadStar", 18001, 3),
            ("adventureStar", 20000, 2), ("hillcheckpointstar", 20001, 3), ("hilloffroadstar", 12000, 1), ("highhilllaststar", 20000, 2),
        })
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt(key, score);
            Load("ChooseLevel");
            ChooseLevelClass l = Get<ChooseLevelClass>("ChooseLevelClass");
            RawImage[][] rows = { new[] { l.cs1, l.cs2, l.cs3 }, new[] { l.os1, l.os2, l.os3 }, new[] { l.as1, l.as2, l.as3 },
                new[] { l.hcs1, l.hcs2, l.hcs3 }, new[] { l.hos1, l.hos2, l.hos3 }, new[] { l.hls1, l.hls2, l.hls3 } };
            // The key list is in the same order as rows, so IndexOf maps a key to its star images.
            int row = new[] { "checkpointStar", "OffroadStar", "adventureStar", "hillcheckpointstar", "hilloffroadstar", "highhilllaststar" }.ToList().IndexOf(key);
            Assert.Equal(stars, rows[row].Count(star => star.enabled));
            // The total over all six rows must equal the expected count, so no other row may light
            // a star.
            Assert.Equal(rows.Sum(r => r.Count(star => star.enabled)), stars);
        }

        // Only these three keys are written here, and each case overwrites all three. For example,
        // an offroad score of 12000 leaves level 3 locked, while 12001 unlocks it.
        foreach ((int c, int o, int a, int unlocked) in new[] { (6000, 0, 0, 1), (6001, 0, 0, 2), (12001, 12000, 0, 2), (12001, 12001, 0, 3),
            (6001, 6001, 6001, 4), (12001, 12001, 12001, 5), (18000, 18001, 18001, 5), (18001, 18001, 18001, 6) })
        {
            PlayerPrefs.SetInt("checkpointStar", c);
            PlayerPrefs.SetInt("OffroadStar", o);
            PlayerPrefs.SetInt("adventureStar", a);
            Load("ChooseLevel");
            ChooseLevelClass l = Get<ChooseLevelClass>("ChooseLevelClass");
            Button[] buttons = { l.level2, l.level3, l.level4, l.level5, l.level6 };
            RawImage[] locks = { l.locklevel2, l.locklevel3, l.locklevel4, l.locklevel5, l.locklevel6 };
            // Levels 2 to 6 pair with the buttons in order: level <= unlocked must be
            // interactable, and every later level must show its lock instead.
            Assert.Equal(Enumerable.Range(2, 5).Select(level => level <= unlocked), buttons.Select(b => b.interactable));
            Assert.Equal(Enumerable.Range(2, 5).Select(level => level > unlocked), locks.Select(i => i.enabled));
        }
    }

    [Fact]
    public void TruckLocksAtAndJustPastTheirTotals()
    {
        // Each truck has a locked case and an open case that differ by one point in a single
        // score, so the threshold is checked on both sides.
        foreach ((int truck, int c, int o, int a, bool open) in new[] { (1, 6000, 6001, 0, false), (1, 6001, 6001, 0, true),
            (2, 12001, 12000, 0, false), (2, 12001, 12001, 0, true), (3, 16001, 12001, 6000, false), (3, 16001, 12001, 6001, true),
            (4, 16000, 12001, 12001, false), (4, 16001, 12001, 12001, true) })
        {
            PlayerPrefs.SetInt("checkpointStar", c);
            PlayerPrefs.SetInt("OffroadStar", o);
            PlayerPrefs.SetInt("adventureStar", a);
            Load("ChooseCar");
            // Clicking right truck times moves the selection to the truck under test.
            for (int i = 0; i < truck; i++) Click("rightArow");
            SelectTruck select = Get<SelectTruck>("SelectTruck");
            GameObject[] panels = { select.carUnlock1, select.carUnlock2, select.carUnlock3, select.carUnlock4 };
            Assert.Equal(open, select.frmod.interactable && select.cmpgn.interactable);
            // Only the selected truck's unlock panel may be shown, and only while that truck is
            // locked.
            Assert.Equal(Enumerable.Range(1, 4).Select(i => i == truck && !open), panels.Select(p => p.activeSelf));
        }
    }

    [Fact]
    public void CheckpointPickForEachLevelAndItsRepeatRule()
    {
        activeSuv race = Race();
        race.activeCheckPoint();
        race.activeCheckPoint();
        // Two picks in a row with default state land on checkpoint 2; setting previous to 3 makes
        // the next pick 5.
        Assert.Equal(2, ActiveCheckpoint(race));
        race.previous = 3;
        race.activeCheckPoint();
        Assert.Equal(5, ActiveCheckpoint(race));

        // Each row gives a level, its checkpoint range, the roll the seed should yield, the
        // problem and previous values, and the expected pick. A roll equal to previous moves on
        // (20 to 22), or wraps to the range start (34 to 16, 14 to 1). A roll equal to problem
        // also moves (38 to 39).
        foreach ((int level, int min, int max, int roll, int problem, int previous, int picked) in new[]
        {
            (1, 16, 35, 20, -1, -1, 20), (1, 16, 35, 20, -1, 20, 22), (1, 16, 35, 34, -1, 34, 16),
            (2, 0, 15, 7, -1, -1, 7), (2, 0, 15, 14, -1, 14, 1),
            (3, 36, 41, 38, 38, -1, 39), (4, 36, 41, 40, 40, 41, 37), (4, 36, 41, 40, 36, 40, 36),
            (5, 42, 45, 43, 40, -1, 43), (5, 42, 45, 44, 44, -1, 45), (5, 42, 45, 44, 44, 45, 43), (5, 42, 45, 44, 40, 44, 42),
        })
        {
            PlayerPrefs.SetInt("level", level);
            // Seeding UnityEngine.Random from the range and the wanted roll makes the pick
            // repeatable.
            UnityEngine.Random.InitState(SeedFor(min, max, roll));
            race.problem = problem;
            race.previous = previous;
            race.activeCheckPoint();
            Assert.Equal(picked, ActiveCheckpoint(race));
        }
    }

    [Fact]
    public void FinishShowsPastEachLevelsTotal()
    {
        foreach ((int level, int terrain, int total) in new[] { (0, 1, 15), (1, 2, 17), (2, 3, 20), (3, 4, 4), (4, 5, 4), (5, 6, 3) })
        {
            activeSuv race = Race(terrain: terrain, level: level);
            // Passing i % 2 alternates the argument between 0 and 1. Reaching exactly the total
            // must not yet finish the race.
            for (int i = 0; i < total; i++) race.checkpointScoreCount(i % 2);
            Assert.False(race.gmfinish.activeSelf);
            Assert.NotNull(GameObject.FindWithTag("checkPoint"));
            // One call past the total shows the finish and removes every object tagged checkPoint.
            race.checkpointScoreCount(0);
            Assert.True(race.gmfinish.activeSelf);
            Assert.Null(GameObject.FindWithTag("checkPoint"));
        }
    }

    [Fact]
    public void ScoreFormulaAndBestScoreKeep()
    {
        activeSuv race = Race();
        Timer timer = Get<Timer>("prefab 00");
        // Fixing the timer and the saved time makes the only inputs the level and playerScore,
        // which give 9790, 14790 or 19790 by level.
        timer.timer = 0;
        timer.savedTime = 42.7f;
        race.playerScore = 10;
        foreach ((int level, string key, int total) in new[] { (0, "checkpointStar", 9790), (1, "OffroadStar", 14790),
            (2, "adventureStar", 14790), (3, "hillcheckpointstar", 19790), (4, "hilloffroadstar", 19790), (5, "highhilllaststar", 19790) })
        {
            PlayerPrefs.SetInt("level", level);
            Host.RunFrames(1);
            Assert.Equal(total, race.total);
            Assert.Equal(total, PlayerPrefs.GetInt(key));
        }
        // A lower score at level 5 gives a smaller total of 9790, but the stored best of 19790 is
        // kept.
        race.playerScore = 5;
        Host.RunFrames(1);
        Assert.Equal(9790, race.total);
        Assert.Equal(19790, PlayerPrefs.GetInt("highhilllaststar"));
    }

    [Fact]
    public void EnginePitchAndVolumeAndTheDuplicateSoundMaster()
    {
        Load("ChooseCar");
        Load("ChooseLevel");
        // Loading a second scene must leave a single SoundMaster object.
        Assert.Single(Host.Objects, g => g.name == "SoundMaster");
        BGSound sound = BGSound.Instance;
        sound.StartCarEngineSound();
        sound.IsACCELARATING = true;
        sound.CurentSpeed = 35;
        Host.RunFrames(1);
        // At speed 35 while accelerating, the expected values are low pitch 2.5 and high-layer
        // volumes 0.5. At speed 7 the volumes shift toward the low layer.
        Assert.Equal((2.5f, 0.5f, 0.5f, 0.5f), (sound.LowAcc.pitch, sound.HighAcc.pitch, sound.HighAcc.volume, sound.HighDicc.volume));
        sound.CurentSpeed = 7;
        Host.RunFrames(1);
        Assert.Equal((0.5f, 0.5f, 0.1f, 1f, 1f), (sound.LowAcc.volume, sound.LowDicc.volume, sound.HighAcc.volume, sound.HighDicc.pitch, sound.HighDicc.volume));
    }

    [Fact]
    public void CarDriverTopSpeedDriftAndHandbrake()
    {
        Race();
        CarDriver driver = Get<CarDriver>("prefab 00");
        Host.SetKey("up", true);
        // With a velocity of 10 and the up key held, a topSpeed of 36 still drives at 550 torque.
        // Lowering topSpeed by 0.1 cuts torque to 0 and applies a brake torque of 20.
        foreach ((float top, float motor, float brake) in new[] { (36f, 550f, 0f), (35.9f, 0f, 20f) })
        {
            driver.topSpeed = top;
            driver.rb.velocity = new Vector3(10, 0, 0);
            Host.RunFrames(1);
            Assert.Equal((motor, brake), (driver.RearLeftWheel.motorTorque, driver.RearLeftWheel.brakeTorque));
        }
        Host.SetKey("up", false);

        Pointer("steeringHandle", "down", 500);
        // The press is at 500. A drag of 7 or more to either side at speed 9 drops grip to 0.08,
        // while a drag of 6, or a speed of 8, keeps it at 1.
        foreach ((float x, float velocity, float grip) in new[] { (494f, 9f, 1f), (493f, 9f, 0.08f), (493f, 8f, 1f), (507f, 9f, 0.08f) })
        {
            driver.rb.velocity = new Vector3(velocity, 0, 0);
            Pointer("steeringHandle", "drag", x);
            Assert.Equal(grip, driver.FrontRightWheel.sidewaysFriction.stiffness);
        }
        Pointer("steeringHandle", "up");

        // Holding space brakes both rear wheels at 20000 torque, cuts their motor torque and
        // lowers forward grip.
        Host.SetKey("space", true);
        Host.RunFrames(1);
        Assert.Equal((20000f, 20000f, 0f, 0.04f), (driver.RearLeftWheel.brakeTorque, driver.RearRightWheel.brakeTorque, driver.RearRightWheel.motorTorque, driver.RearRightWheel.forwardFriction.stiffness));
    }

    [Fact]
    public void RivalSteersByBearingAndTurnsFromObstaclesOnTerrain3()
    {
        foreach (int terrain in new[] { 1, 3 })
        for (int player = 0; player < 5; player++)
        {
            activeSuv race = Race(car: player, terrain: terrain);
            GameObject[] cars = { race.SUV11, race.SUV12, race.SUV13, race.SUV14, race.SUV15 };
            // The rival is always the next car after the player, wrapping from 4 back to 0. Its
            // front wheel collider is named FL plus its index plus one.
            GameObject rival = cars[(player + 1) % 5];
            rival.transform.position = new Vector3(-10, 1, 110);
            rival.transform.rotation = Quaternion.Euler(0, 0, 0);
            // The player's car 8 ahead is no obstacle: on terrain 3 the rival still steers.
            cars[player].transform.position = new Vector3(-10, 1, 120);
            rival.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 7);
            Host.RunFrames(1);
            WheelCollider front = rival.transform.Find("Colliders").Find("FL" + ((player + 1) % 5 + 1)).GetComponent<WheelCollider>();
            // The expected angle is 40 * 10 / |(10, 0, 10)|, which is about 28.28, checked to 3
            // decimal places.
            Assert.Equal(40 * 10 / new Vector3(10, 0, 10).magnitude, front.steerAngle, 3);
            Assert.Equal(0.08f, front.sidewaysFriction.stiffness);
        }

        foreach ((int terrain, float yaw) in new[] { (1, 0f), (3, 120f) })
        {
            Race(terrain: terrain, level: 2);
            // At level 2 the rival starts with a yaw of 0 on terrain 1 and 120 on terrain 3.
            Assert.Equal(yaw, Named("prefab 01").transform.eulerAngles.y, 3);
        }
    }

    [Fact]
    public void StuckCarsAreLifted()
    {
        Race();
        Transform player = Named("prefab 00").transform, rival = Named("prefab 01").transform;
        // After 300 frames only the rival has been lifted. The player is lifted after 200 more
        // frames. Vector3 == compares within a small tolerance.
        Host.RunFrames(300);
        Assert.True(rival.position == new Vector3(11, 16, 1));
        Assert.True(player.position == new Vector3(0, 1, 0));
        Host.RunFrames(200);
        Assert.True(player.position == new Vector3(0, 11, 0));
    }

    [Fact]
    public void FinishForPlayerLevelPlayerBehindAndRivalFirst()
    {
        foreach ((string car, int player, int rival, bool win) in new[] { ("prefab 00", 2, 2, true), ("prefab 00", 1, 2, false), ("prefab 01", 1, 0, false) })
        {
            Time.timeScale = 1;
            activeSuv race = Race();
            race.playerScore = player;
            race.enemyScore = rival;
            race.gmfinish.SetActive(true);
            Put(car, 0, 400);
            Assert.Equal((win, !win), (race.youwin.enabled, race.gmovr.enabled));
            // A win leaves the score text empty; a loss shows the player's score times 1000.
            Assert.Equal(win ? "" : (player * 1000).ToString(), race.Totalscore.text);
            Assert.Equal(0f, Time.timeScale);
        }
    }
}
