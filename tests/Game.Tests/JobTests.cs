/*
 * Runs the game's menus and race as a player would, one test per job. Each test starts from
 * GameTest's emptied world and cleared PlayerPrefs. It loads a scene with Load or Race and acts
 * only through host clicks, pointer events, keys held for a frame, placed objects and RunFrames.
 * It then reads the result back from named objects, their components and the PlayerPrefs keys the
 * menus write. A passing test therefore covers the whole path from button or key to stored choice,
 * active model or physics value.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One short test for each job the game does, run as the player starts it.
public class JobTests : GameTest
{
    /// <summary>
    /// Collects the four stat scrollbar sizes in a fixed order, so a whole stat set compares as one
    /// float array, value for value and exactly.
    /// </summary>
    static float[] Bars(SelectTruck s) => new[] { s.EnergyBar1.size, s.EnergyBar2.size, s.EnergyBar3.size, s.EnergyBar4.size };

    /// <summary>
    /// Single throws when no model or more than one model is active, so this also checks that
    /// exactly one model is shown.
    /// </summary>
    static int Shown(GameObject[] models) => Enumerable.Range(0, models.Length).Single(i => models[i].activeSelf);

    [Fact]
    public void TruckSelect()
    {
        Load("ChooseCar");
        // Sets sound1 playing and then reloads ChooseCar. The test then expects sound1 on the
        // instance current after the reload to be stopped.
        BGSound.Instance.sound1.Play();
        Load("ChooseCar");
        Assert.False(BGSound.Instance.sound1.isPlaying);
        SelectTruck select = Get<SelectTruck>("SelectTruck");
        Assert.Equal(0, Shown(select.GOList));
        Assert.Equal(new[] { 0.5f, 0.4f, 0.2f, 0.5f }, Bars(select));

        // One right arrow shows model 1, which is expected to be locked: its unlock panel shows
        // and neither mode button can be pressed.
        Click("rightArow");
        Assert.Equal(1, Shown(select.GOList));
        Assert.Equal(new[] { 0.6f, 0.6f, 0.5f, 0.5f }, Bars(select));
        Assert.True(select.carUnlock1.activeSelf);
        Assert.False(select.frmod.interactable || select.cmpgn.interactable);
        // Press holds the key for one frame only, so GetKeyDown fires once per call. Starting from
        // model 1, two left presses pass model 0 and are expected to land on index 4.
        Press("left");
        Press("left");
        Assert.Equal(4, Shown(select.GOList));
        Assert.True(select.carUnlock4.activeSelf);

        // While alert4 is open the arrow is expected to refuse a click: Host.Click gives a
        // non-null result, which GameTest.Click would fail on.
        Click("carAlert4");
        Assert.True(select.alert4.activeSelf);
        Assert.NotNull(Host.Click("rightArow"));
        Click("OkClick");
        // After OK closes the alert, right from model 4 is expected to return to model 0, whose
        // mode buttons are usable again.
        Click("rightArow");
        Assert.Equal(0, Shown(select.GOList));
        Assert.True(select.frmod.interactable);
        // Printed captures standard output during the click, which is where the privacy button is
        // expected to write its policy address.
        Assert.Contains("http://studio.example/privacy_policy.php", Printed(() => Click("PrivacyPolicyClick")));
    }

    [Fact]
    public void ChooseAMode()
    {
        Load("ChooseCar");
        // Free mode stores mode 0 and is expected to open the terrain menu.
        Click("frmod");
        Assert.Equal(0, PlayerPrefs.GetInt("mode"));
        Assert.NotNull(GameObject.Find("chooseTerrain"));

        // With 6001 in both star keys, model 1 is expected to be usable. Campaign then stores mode
        // 1 and car 1, under the key spelled car_seleted, and opens the level menu.
        PlayerPrefs.SetInt("checkpointStar", 6001);
        PlayerPrefs.SetInt("OffroadStar", 6001);
        Load("ChooseCar");
        Click("rightArow");
        Click("cmpgn");
        Assert.Equal(1, PlayerPrefs.GetInt("mode"));
        Assert.Equal(1, PlayerPrefs.GetInt("car_seleted"));
        Assert.NotNull(GameObject.Find("ChooseLevelClass"));
    }

    [Fact]
    public void TerrainSelect()
    {
        // Each terrain button stores its own terrain number rather than its place on screen (grass
        // stores 6). Each is expected to start the race scene, found through its Main Camera.
        foreach ((string button, int terrain) in new[] { ("snow", 1), ("grass", 6), ("stone", 3) })
        {
            Load("chooseTerrain");
            Click(button);
            Assert.Equal(terrain, PlayerPrefs.GetInt("terrain"));
            Assert.NotNull(GameObject.Find("Main Camera"));
        }
        Load("chooseTerrain");
        Click("back");
        Assert.NotNull(GameObject.Find("SelectTruck"));
    }

    [Fact]
    public void LevelSelect()
    {
        // A checkpointStar total of 13000 is expected to light two of the three stars and open
        // level 2 but not level 3, whose button refuses the click.
        PlayerPrefs.SetInt("checkpointStar", 13000);
        Load("ChooseLevel");
        ChooseLevelClass levels = Get<ChooseLevelClass>("ChooseLevelClass");
        Assert.Equal(new[] { true, true, false }, new[] { levels.cs1.enabled, levels.cs2.enabled, levels.cs3.enabled });
        Assert.True(levels.level2.interactable && !levels.locklevel2.enabled);
        Assert.True(!levels.level3.interactable && levels.locklevel3.enabled);
        Assert.NotNull(Host.Click("level3"));
        Click("back");
        Assert.NotNull(GameObject.Find("SelectTruck"));

        // With 18001 in all three star keys every level opens. Level N stores terrain N and the
        // zero-based level N - 1; for example, level 3 stores terrain 3 and level 2.
        foreach (string key in new[] { "checkpointStar", "OffroadStar", "adventureStar" }) PlayerPrefs.SetInt(key, 18001);
        for (int level = 1; level <= 6; level++)
        {
            Load("ChooseLevel");
            Click("level" + level);
            Assert.Equal(level, PlayerPrefs.GetInt("terrain"));
            Assert.Equal(level - 1, PlayerPrefs.GetInt("level"));
            Assert.NotNull(GameObject.Find("Main Camera"));
        }
    }

    [Fact]
    public void LoadingScreen()
    {
        // The loading scene is expected to have moved on to the race, with activeSuv on Main
        // Camera, within Load's single frame.
        Load("Loading");
        Assert.NotNull(Get<activeSuv>("Main Camera"));
    }

    [Fact]
    public void SixModelPicker()
    {
        Load("SelectSuv");
        // suv13 is the third button, so it shows index 2 and stores car 2. Pressing go then
        // expects prefab 02 tagged Player, so the prefab number matches the car index.
        Click("suv13");
        buttonClicks clicks = Get<buttonClicks>("buttonClicks");
        Assert.Equal(2, Shown(new[] { clicks.SUV11, clicks.SUV12, clicks.SUV13, clicks.SUV14, clicks.SUV15, clicks.SUV16 }));
        Assert.Equal(2, PlayerPrefs.GetInt("car_seleted"));
        Click("go");
        Assert.True(Named("prefab 02").CompareTag("Player"));
    }

    [Fact]
    public void StatBars()
    {
        // LoadLevel is used instead of Load so that no frame runs before SelectTruck is disabled.
        // The bars are still expected to show model 0's values after the next frame.
        Application.LoadLevel("ChooseCar");
        SelectTruck select = Get<SelectTruck>("SelectTruck");
        select.enabled = false;
        Host.RunFrames(1);
        Assert.Equal(new[] { 0.5f, 0.4f, 0.2f, 0.5f }, Bars(select));
    }

    [Fact]
    public void ScreenScaling()
    {
        Load("ChooseCar");
        RectTransform canvas = Get<RectTransform>("Canvas");
        // The background is expected to match the canvas exactly. At twice the width and three
        // quarters of the height, the title grows by half (400 by 200 to 600 by 300), so it scales
        // with neither side alone.
        canvas.sizeDelta = new Vector2(1032, 1200);
        Host.RunFrames(1);
        Vector2 background = Get<RectTransform>("background").sizeDelta, title = Get<RectTransform>("title").sizeDelta;
        Assert.Equal((1032f, 1200f), (background.x, background.y));
        Assert.Equal((400f, 200f), (title.x, title.y));
        canvas.sizeDelta = new Vector2(2064, 900);
        Host.RunFrames(1);
        title = Get<RectTransform>("title").sizeDelta;
        Assert.Equal((600f, 300f), (title.x, title.y));
    }

    [Fact]
    public void RaceSetUp()
    {
        // A soundImage of 1 is expected to put the volume-off texture on r2 at the start. Car 1 on
        // terrain 2 shows T2 and SUV12, plus SUV13, and uses the steering wheel rather than the
        // two handles.
        PlayerPrefs.SetInt("soundImage", 1);
        activeSuv race = Race(car: 1, terrain: 2, level: 1);
        Assert.Equal(new[] { false, true, false, false, false, false }, new[] { race.T1, race.T2, race.T3, race.T4, race.T5, race.T6 }.Select(t => t.activeSelf));
        Assert.True(race.cp1.activeSelf && !race.cp2.activeSelf);
        Assert.Equal(new[] { false, true, true, false, false }, new[] { race.SUV11, race.SUV12, race.SUV13, race.SUV14, race.SUV15 }.Select(c => c.activeSelf));
        Assert.True(race.steeringHandle.enabled && !race.leftHandle.enabled && !race.rightHandle.enabled);
        Assert.Same(race.volOffText, race.r2.texture);

        // In free mode (0) with car 3 on terrain 6, no object is tagged checkPoint. The guide
        // arrow aerrow2 under SUV14 is hidden, the checkpoint and rival panels are off, and SUV14
        // is the only model active.
        race = Race(car: 3, mode: 0, terrain: 6);
        Assert.True(race.T6.activeSelf);
        Assert.Null(GameObject.FindWithTag("checkPoint"));
        Assert.False(race.SUV14.transform.Find("aerrow2").gameObject.activeSelf);
        Assert.False(Named("Youcheckpoint").activeSelf || Named("Compititor").activeSelf);
        Assert.Equal(new[] { false, false, false, true, false }, new[] { race.SUV11, race.SUV12, race.SUV13, race.SUV14, race.SUV15 }.Select(c => c.activeSelf));
    }

    [Fact]
    public void Driving()
    {
        Race();
        CarDriver driver = Get<CarDriver>("prefab 00");
        // The front-left wheel is expected at height 0.5. One frame after the body moves to y = 11
        // it is expected at 10.4, so the wheel follows the body.
        Assert.Equal(0.5f, driver.FL.position.y, 4);
        driver.transform.position = new Vector3(0, 11, 0);
        Host.RunFrames(1);
        Assert.Equal(10.4f, driver.FL.position.y, 4);

        // One frame with up held gives rear motor torque 550 and no brake. The velocity z of 11
        // equals 550 × 0.02, the change one AddForce of 550 makes in the physics stub.
        Host.SetKey("up", true);
        Host.RunFrames(1);
        Host.SetKey("up", false);
        Assert.Equal((550f, 0f), (driver.RearLeftWheel.motorTorque, driver.RearRightWheel.brakeTorque));
        Assert.Equal(11f, driver.rb.velocity.z, 4);
        // Velocity is zeroed so that down gives reverse torque -400 rather than braking. The next
        // frame, with no key held, is expected to show torque 0 and brake 20.
        driver.rb.velocity = new Vector3(0, 0, 0);
        Host.SetKey("down", true);
        Host.RunFrames(1);
        Host.SetKey("down", false);
        Assert.Equal(-400f, driver.RearRightWheel.motorTorque);
        Host.RunFrames(1);
        Assert.Equal((0f, 20f), (driver.RearLeftWheel.motorTorque, driver.RearLeftWheel.brakeTorque));
        // BGSound is expected to read the same speed as the driver, and that speed is positive
        // even after reversing.
        Assert.Equal(driver.speed, BGSound.Instance.CurentSpeed);
        Assert.True(driver.speed > 0);
    }

    [Fact]
    public void SteeringWheel()
    {
        Race();
        CarDriver driver = Get<CarDriver>("prefab 00");
        // Pressing at x = 500 and dragging to 480 turns both front wheels by the offset, -20.
        // Dragging to 560 is an offset of 60 but gives 30, and it sets rightCheck.
        Pointer("steeringHandle", "down", 500);
        Pointer("steeringHandle", "drag", 480);
        Assert.Equal((-20f, -20f), (driver.FrontLeftWheel.steerAngle, driver.FrontRightWheel.steerAngle));
        Pointer("steeringHandle", "drag", 560);
        Assert.Equal(30f, driver.FrontLeftWheel.steerAngle);
        Assert.True(driver.rightCheck && !driver.leftCheck);
        // Rear sideways stiffness is expected to fall from 1 to 0.08 once the car slides sideways
        // at 9. Releasing the wheel brings it back to 1 and sets both steer values to zero.
        Assert.Equal(1f, driver.RearLeftWheel.sidewaysFriction.stiffness);
        driver.rb.velocity = new Vector3(9, 0, 0);
        Host.RunFrames(1);
        Assert.Equal(0.08f, driver.RearLeftWheel.sidewaysFriction.stiffness);
        Pointer("steeringHandle", "up");
        Assert.Equal((0f, 0f, 1f), (driver.FrontLeftWheel.steerAngle, driver.currentsteer, driver.RearLeftWheel.sidewaysFriction.stiffness));
    }

    [Fact]
    public void TouchControls()
    {
        Race(car: 2);
        CarDriver driver = Get<CarDriver>("prefab 02");
        // For car 2, holding accelerate is expected to give 850 torque and flag BGSound as
        // accelerating until release. Braking from rest gives reverse torque -70.
        Pointer("accelerate", "down");
        Assert.Equal(850f, driver.RearLeftWheel.motorTorque);
        Assert.True(BGSound.Instance.IsACCELARATING);
        Pointer("accelerate", "up");
        Assert.False(BGSound.Instance.IsACCELARATING);
        driver.rb.velocity = new Vector3(0, 0, 0);
        Pointer("brake", "down");
        Assert.Equal(-70f, driver.RearLeftWheel.motorTorque);
        Pointer("brake", "up");
        // Both handle flags can be set at the same time, and each one clears on its own release.
        Pointer("leftHandle", "down");
        Pointer("rightHandle", "down");
        Assert.True(driver.leftCheck1 && driver.rightCheck1);
        Pointer("leftHandle", "up");
        Assert.False(driver.leftCheck1);
        Pointer("camera", "click");
        Assert.True(driver.frontCam.enabled);
    }

    [Fact]
    public void CameraSwitch()
    {
        Race();
        CarDriver driver = Get<CarDriver>("prefab 00");
        upCarCameraFollw chase = Get<upCarCameraFollw>("Main Camera");
        // Camera clicks go round three views: the front camera, then the main camera with angl -1,
        // then the main camera with angl 0 and the top and front cameras off.
        Pointer("camera", "click");
        Assert.Equal((false, false, true), (driver.mainCam.enabled, driver.upCam.enabled, driver.frontCam.enabled));
        Pointer("camera", "click");
        Assert.Equal((true, false, -1f), (driver.mainCam.enabled, driver.frontCam.enabled, chase.angl));
        Pointer("camera", "click");
        Assert.Equal((true, false, false, 0f), (driver.mainCam.enabled, driver.upCam.enabled, driver.frontCam.enabled, chase.angl));
    }

    [Fact]
    public void ChaseCamera()
    {
        Race();
        Transform camera = Named("Main Camera").transform, car = Named("prefab 00").transform;
        // After 400 frames the camera is expected to settle 5 behind the car on z, with a
        // horizontal distance of 5 (so nothing on x), and at y = 7, which is 2 above the car.
        car.position = new Vector3(50, 5, 50);
        Host.RunFrames(400);
        Vector3 behind = car.position - camera.position;
        Assert.Equal(5f, new Vector3(behind.x, 0, behind.z).magnitude, 3);
        Assert.Equal(5f, behind.z, 2);
        Assert.Equal(7f, camera.position.y, 2);

        upCarCameraFollw chase = Get<upCarCameraFollw>("Main Camera");
        // With angl -1 the camera still ends 5 behind on z. Moving at 5 toward -z is then expected
        // to set rotationVector.y to 140 and the field of view to 62.5.
        chase.angl = -1;
        Host.RunFrames(400);
        Assert.Equal(5f, (car.position - camera.position).z, 2);
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -5);
        Host.RunFrames(1);
        Assert.Equal(140f, chase.rotationVector.y);
        Assert.Equal(62.5f, camera.GetComponent<Camera>().fieldOfView);
    }

    [Fact]
    public void CheckpointRace()
    {
        activeSuv race = Race();
        // Put sets y = 1 and runs a frame, so Physics.Step raises OnTriggerEnter at the new spot.
        // The player at (0, 120) takes checkpoint 1, shown as two digits, and g[1] appears. The
        // rival at (-220, 200) then scores, g[2] appears and g[1] hides.
        Put("prefab 00", 0, 120);
        Assert.Equal((1, "01"), (race.playerScore, race.playerCheckpoint.text));
        Assert.True(race.g[1].activeSelf && !race.cp2.activeSelf);
        Put("prefab 01", -220, 200);
        Assert.Equal((1, "01"), (race.enemyScore, race.enemyCheckpoint.text));
        Assert.True(race.g[2].activeSelf && !race.g[1].activeSelf);
    }

    [Fact]
    public void Pathway()
    {
        activeSuv race = Race();
        // p[0] is expected to appear after the player's first checkpoint and p[1] after the
        // second. The rival reaching (-70, 300) is expected to hide p[1].
        Put("prefab 00", 0, 120);
        Assert.True(race.p[0].activeSelf);
        Put("prefab 00", -220, 200);
        Assert.True(race.p[1].activeSelf);
        Put("prefab 01", -70, 300);
        Assert.False(race.p[1].activeSelf);
    }

    [Fact]
    public void Finish()
    {
        activeSuv race = Race();
        // The finish needs the first checkpoint taken and gmfinish switched on by hand. Reaching
        // (0, 400) then shows the win panel with 1000 points, stops time and hides the finish.
        Put("prefab 00", 0, 120);
        race.gmfinish.SetActive(true);
        Put("prefab 00", 0, 400);
        Assert.True(race.youwin.enabled && !race.gmovr.enabled);
        Assert.Equal("1000", race.wintotalscore.text);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(race.gmfinish.activeSelf);
    }

    [Fact]
    public void ScoreAndBestScore()
    {
        // Terrain 2 keeps its best score under OffroadStar. Each pass reads whichever object is
        // tagged checkPoint at that moment, so the five puts are expected to take the checkpoints
        // in order. With 3 left on the timer, 155 frames run it down to 0. The best becomes 7500 -
        // 3 × 5 = 7485, shown as five digits, which lights only the first offroad star.
        activeSuv race = Race(terrain: 2, level: 1);
        for (int i = 0; i < 5; i++)
        {
            Vector3 next = GameObject.FindWithTag("checkPoint").transform.position;
            Put("prefab 00", next.x, next.z);
        }
        Timer timer = Get<Timer>("prefab 00");
        timer.timer = 3;
        Host.RunFrames(155);
        Assert.Equal(0f, timer.timer);
        Assert.Equal(7500 - 3 * 5, PlayerPrefs.GetInt("OffroadStar"));
        Assert.Equal("07485", race.Totalscore.text);
        Load("ChooseLevel");
        ChooseLevelClass levels = Get<ChooseLevelClass>("ChooseLevelClass");
        Assert.True(levels.os1.enabled && !levels.os2.enabled);
    }

    [Fact]
    public void Sound()
    {
        Load("ChooseCar");
        // BGSound is expected to survive the move to the race: the race's SoundMaster holds the
        // same instance as the menu did.
        BGSound first = BGSound.Instance;
        activeSuv race = Race();
        Assert.Same(first, Get<BGSound>("SoundMaster"));
        // PlayerPrefs start cleared, so the first r2 click turns sound off, stores 1 in both keys
        // and stops playarea. The second click stores 0 in both keys and plays playarea and
        // HighAcc again.
        Click("r2");
        Assert.Same(race.volOffText, race.r2.texture);
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("sound1"), PlayerPrefs.GetInt("soundImage")));
        Assert.False(first.playarea.isPlaying);
        Click("r2");
        Assert.Same(race.volOnText, race.r2.texture);
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("sound1"), PlayerPrefs.GetInt("soundImage")));
        Assert.True(first.playarea.isPlaying && first.HighAcc.isPlaying);
    }

    [Fact]
    public void RivalCars()
    {
        Race();
        EnemyCar2 rival = Get<EnemyCar2>("prefab 01");
        // The rival's first steer angle is expected to be 40 × -10 / |(10, 0, 120)| = -400 /
        // 120.42 ≈ -3.322, checked to three places. Moving forward at 10, it is expected to drop
        // torque to 0 and brake with 10.
        Assert.Equal(40 * -10 / new Vector3(10, 0, 120).magnitude, rival.FrontLeftWheel.steerAngle, 3);
        Assert.Equal(450f, rival.RearLeftWheel.motorTorque);
        rival.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
        Host.RunFrames(1);
        Assert.Equal((0f, 10f), (rival.RearLeftWheel.motorTorque, rival.RearLeftWheel.brakeTorque));
    }

    [Fact]
    public void HomingTruck()
    {
        Race();
        Transform truck = Named("truck").transform;
        // eulerAngles come back in [0, 360), so a slight left heading reads between 350 and 360.
        // After 10 frames the heading is expected just right of straight on, and after 100 frames
        // in all between 270 and 320.
        Assert.InRange(truck.eulerAngles.y, 350, 360);
        Assert.Equal(1f, truck.position.z, 3);
        Host.RunFrames(10);
        Assert.InRange(truck.eulerAngles.y, 0, 10);
        Host.RunFrames(90);
        Assert.InRange(truck.eulerAngles.y, 270, 320);
    }

    [Fact]
    public void Diamonds()
    {
        Race();
        GameObject diamond = Named("diamond0");
        // The diamond is expected to spin 18 degrees about z in 10 frames. The player at (-30, 50)
        // collects it, which raises the count to 1 and hides the diamond and its collider; 600
        // frames later both come back.
        float spun = diamond.transform.eulerAngles.z;
        Host.RunFrames(10);
        Assert.Equal(spun + 18, diamond.transform.eulerAngles.z, 2);
        Put("prefab 00", -30, 50);
        Assert.Equal("1", Get<CarDriver>("prefab 00").daimondText.text);
        Assert.False(diamond.GetComponent<Renderer>().enabled || diamond.GetComponent<Collider>().enabled);
        Host.RunFrames(600);
        Assert.True(diamond.GetComponent<Renderer>().enabled && diamond.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void Arrow()
    {
        activeSuv race = Race();
        // Vector3 == allows a difference of 1e-5, so the arrow's forward must closely match the
        // unit direction to cp2. Once cp2 is off and gmfinish is on, the arrow is expected to
        // point at the finish after one frame.
        Transform arrow = race.SUV11.transform.Find("aerrow2");
        Vector3 toCheckpoint = race.cp2.transform.position - arrow.position;
        Assert.True(arrow.forward == toCheckpoint * (1 / toCheckpoint.magnitude));
        race.cp2.SetActive(false);
        race.gmfinish.SetActive(true);
        Host.RunFrames(1);
        Vector3 toFinish = race.gmfinish.transform.position - arrow.position;
        Assert.True(arrow.forward == toFinish * (1 / toFinish.magnitude));
    }

    [Fact]
    public void ExtraGravity()
    {
        Race();
        // The body's y velocity is expected to be -1 after the first frame and -2 after the
        // second, a change of -1 per frame, with RR at height 0.5.
        GravityProblem gravity = Get<GravityProblem>("gravityBody");
        Assert.Equal(-1f, gravity.GetComponent<Rigidbody>().velocity.y, 4);
        Assert.Equal(0.5f, gravity.RR.position.y, 4);
        Host.RunFrames(1);
        Assert.Equal(-2f, gravity.GetComponent<Rigidbody>().velocity.y, 4);
    }

    [Fact]
    public void RaceMenu()
    {
        activeSuv race = Race();
        // resetCar is expected to move SUV11 to (1, 11, -1). goHome is expected to put timeScale
        // back to 1 from 0 and open the truck menu.
        Click("resetCar");
        Assert.True(race.SUV11.transform.position == new Vector3(1, 11, -1));
        Time.timeScale = 0;
        Click("goHome");
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(GameObject.Find("SelectTruck"));

        race = Race();
        // Each restart button reloads the race, which shows as a new activeSuv on Main Camera.
        Click("reStrat");
        Assert.NotSame(race, Get<activeSuv>("Main Camera"));
        // PlayerPrefs keys are case-sensitive, so Level is a different key from level;
        // reStratForNext is expected to change it from 3 to 2.
        PlayerPrefs.SetInt("Level", 3);
        race = Get<activeSuv>("Main Camera");
        Click("reStratForNext");
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.NotSame(race, Get<activeSuv>("Main Camera"));
        race = Get<activeSuv>("Main Camera");
        Click("goNext");
        Assert.NotSame(race, Get<activeSuv>("Main Camera"));
        // gameOverRetry is expected to lead to the level menu.
        Click("gameOverRetry");
        Assert.NotNull(GameObject.Find("ChooseLevelClass"));
    }
}
