// The example host's scenes. Unity loads each scene from its scene file; here each builder makes in
// code the objects that the game's scripts find by name or tag, and fills the public fields that a
// scene would fill. Art is left out: models are empty objects and textures blank placeholders.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    static readonly string[] corners = { "FL", "FR", "RL", "RR" };
    static readonly string[] wheelFields = { "FrontLeftWheel", "FrontRightWheel", "RearLeftWheel", "RearRightWheel" };
    static readonly Type[] rivals = { typeof(EnemyCar1), typeof(EnemyCar2), typeof(EnemyCar3), typeof(EnemyCar4), typeof(EnemyCar5) };

    public static void Register()
    {
        Host.Register("ChooseCar", ChooseCar);
        Host.Register("ChooseLevel", ChooseLevel);
        Host.Register("chooseTerrain", ChooseTerrain);
        Host.Register("Loading", () => Make("Loading").AddComponent<Loading>());
        Host.Register("SelectSuv", SelectSuv);
        Host.Register("carRun", CarRun);
    }

    static void ChooseCar()
    {
        SoundMaster();
        SelectTruck select = Make("SelectTruck").AddComponent<SelectTruck>();
        select.GOList = new GameObject[5];
        for (int i = 0; i < 5; i++) select.GOList[i] = Make("truck " + i);
        Fill<Scrollbar>(select, UI<Scrollbar>);
        Fill<GameObject>(select, name => UI<RectTransform>(name).gameObject);
        select.frmod = Button("frmod", select.getFreemodeHit);
        select.cmpgn = Button("cmpgn", select.getCampaignHit);
        select.leftArow = Button("leftArow", select.getLeftHit);
        select.rightArow = Button("rightArow", select.getRightHit);
        // Each lock panel holds the button that explains it.
        Button("carAlert1", select.carAlert1).transform.parent = select.carUnlock1.transform;
        Button("carAlert2", select.carAlert2).transform.parent = select.carUnlock2.transform;
        Button("carAlert3", select.carAlert3).transform.parent = select.carUnlock3.transform;
        Button("carAlert4", select.carAlert4).transform.parent = select.carUnlock4.transform;
        Button("OkClick", select.OkClick);
        Button("PrivacyPolicyClick", select.PrivacyPolicyClick);

        Energy energy = Make("Energy").AddComponent<Energy>();
        energy.EnergyBar1 = select.EnergyBar1;
        energy.EnergyBar2 = select.EnergyBar2;
        energy.EnergyBar3 = select.EnergyBar3;
        energy.EnergyBar4 = select.EnergyBar4;

        RectTransform canvas = UI<RectTransform>("Canvas");
        canvas.sizeDelta = new Vector2(2064, 900);
        BGScale background = UI<BGScale>("background");
        background.transform.parent = canvas;
        background.parentsize = canvas;
        BTScale title = UI<BTScale>("title");
        title.transform.parent = canvas;
        title.parentsize = canvas;
        title.realwidth = 400;
        title.realheight = 200;
    }

    static void ChooseLevel()
    {
        SoundMaster();
        ChooseLevelClass levels = Make("ChooseLevelClass").AddComponent<ChooseLevelClass>();
        Fill<RawImage>(levels, UI<RawImage>);
        Fill<Button>(levels, UI<Button>);
        Button("level1", levels.checkpointClick);
        levels.level2.onClick.AddListener(levels.offRoadClick);
        levels.level3.onClick.AddListener(levels.stoneRoadclick);
        levels.level4.onClick.AddListener(levels.highheelSandclick);
        levels.level5.onClick.AddListener(levels.highheelsnowclick);
        levels.level6.onClick.AddListener(levels.highheelLastclick);
        Button("back", levels.goBack);
    }

    static void ChooseTerrain()
    {
        SoundMaster();
        chooseTerrain terrain = Make("chooseTerrain").AddComponent<chooseTerrain>();
        terrain.loading = UI<RawImage>("loading");
        Button("snow", terrain.snowClick);
        Button("grass", terrain.grassClick);
        Button("stone", terrain.stoneClick);
        Button("back", terrain.goBack);
    }

    static void SelectSuv()
    {
        buttonClicks clicks = Make("buttonClicks").AddComponent<buttonClicks>();
        Fill<GameObject>(clicks, name => Make(name));
        Button("suv11", clicks.suv11Click);
        Button("suv12", clicks.suv12Click);
        Button("suv13", clicks.suv13Click);
        Button("suv14", clicks.suv14Click);
        Button("suv15", clicks.suv15Click);
        Button("suv16", clicks.suv16Click);
        Button("go", clicks.goClick);
    }

    // Cars start along x at z 0; checkpoints, pathway pieces, diamonds, the finish and the
    // obstacles each sit apart from them and from each other.
    static void CarRun()
    {
        int player = PlayerPrefs.GetInt("car_seleted");
        if (player < 0 || player > 4) player = 4;

        GameObject mainCamera = Make("Main Camera", null, 0, 3, -5);
        mainCamera.AddComponent<Camera>();
        activeSuv race = mainCamera.AddComponent<activeSuv>();
        mainCamera.AddComponent<upCarCameraFollw>();

        for (int i = 1; i <= 6; i++)
        {
            GameObject terrain = Make("T" + i);
            BoxCollider ground = terrain.AddComponent<BoxCollider>();
            ground.center = new Vector3(0, -0.5f, 0);
            ground.size = new Vector3(4000, 1, 4000);
            Set(race, "T" + i, terrain);
        }

        Fill<RawImage>(race, UI<RawImage>);
        race.steeringHandle.gameObject.AddComponent<SteeringWheel>();
        race.r2.gameObject.AddComponent<Button>().onClick.AddListener(race.pushSoundOnOff);
        race.volOnText = new Texture { name = "volOnText" };
        race.volOffText = new Texture { name = "volOffText" };
        Fill<Text>(race, UI<Text>);
        Fill<Canvas>(race, UI<Canvas>);
        UI<Text>("Youcheckpoint");
        UI<Text>("Compititor");
        EventTriggerSetUp touch = UI<EventTriggerSetUp>("touchControls");
        touch.UI_Element = UI<RawImage>("accelerate");
        touch.UI_Element1 = UI<RawImage>("brake");
        touch.UI_Element2 = race.leftHandle;
        touch.UI_Element3 = race.rightHandle;
        touch.camUI_Element = UI<RawImage>("camera");
        Button("goHome", race.goHome);
        Button("reStrat", race.reStrat);
        Button("reStratForNext", race.reStratForNext);
        Button("goNext", race.goNext);
        Button("gameOverRetry", race.gameOverRetry);
        race.resetBtn = Button("resetCar", race.resetCar).gameObject;

        for (int i = 0; i < 5; i++)
        {
            GameObject car = Make("prefab 0" + i, null, 10 * i, 1, 0, i == player ? "Player" : "Enemy");
            Rigidbody body = car.AddComponent<Rigidbody>();
            car.AddComponent<BoxCollider>().size = new Vector3(2, 1.2f, 4);
            Camera upCamera = Make("UpCamera", car, 0, 5, -5).AddComponent<Camera>();
            Camera frontCamera = Make("FrontCamera", car, 0, 1, 2).AddComponent<Camera>();
            Make("aerrow2", car, 0, 2, 0).AddComponent<arrowIndication>();
            Set(race, "SUV1" + (i + 1), car);
            if (i != player)
            {
                Wheels(car, i + 1, car.AddComponent(rivals[i]));
                continue;
            }
            CarDriver driver = car.AddComponent<CarDriver>();
            car.AddComponent<Timer>();
            Wheels(car, i + 1, driver);
            driver.rb = body;
            driver.upCam = upCamera;
            driver.frontCam = frontCamera;
            driver.youText = race.playerCheckpoint;
            driver.compititorText = race.enemyCheckpoint;
            driver.daimondText = UI<Text>("daimondText");
        }

        race.cp1 = Trigger<checkPointScript>("cp1", 0, 100, "checkPoint", true);
        race.cp2 = Trigger<checkPointScript>("cp2", 0, 120, "checkPoint", true);
        race.g = new GameObject[46];
        for (int i = 0; i < 46; i++) race.g[i] = Trigger<checkPointScript>("g" + i, 10 * i - 230, 200, "checkPoint", false);
        race.p = new GameObject[16];
        for (int i = 0; i < 16; i++) race.p[i] = Trigger<pathWayscript>("p" + i, 10 * i - 80, 300, "pathway", false);
        race.gmfinish = Trigger<FinishScript>("gmfinish", 0, 400, "Finish", true);
        for (int i = 0; i < 3; i++)
        {
            GameObject diamond = Trigger<DaimondRotation>("diamond" + i, -30, 50 + 20 * i, "Untagged", true);
            diamond.GetComponent<DaimondRotation>().sp = 90;
            diamond.AddComponent<Renderer>();
        }

        // One obstacle 15 ahead of the second car, one in the homing truck's path.
        Make("obstacle1", null, 10, 1, 15, "Obstacles").AddComponent<BoxCollider>().size = new Vector3(4, 4, 2);
        Make("obstacle2", null, 307, 1, 40, "Obstacles").AddComponent<BoxCollider>().size = new Vector3(4, 4, 4);
        Make("truck", null, 300, 1, 0).AddComponent<EnemyAI>();

        GameObject gravityBody = Make("gravityBody", null, -300, 1, 0);
        gravityBody.AddComponent<Rigidbody>();
        Wheels(gravityBody, "", gravityBody.AddComponent<GravityProblem>());

        SoundMaster();
    }

    // The first SoundMaster is kept across loads; BGSound destroys any later one.
    static void SoundMaster()
    {
        GameObject soundMaster = Make("SoundMaster");
        BGSound sound = soundMaster.AddComponent<BGSound>();
        Fill<AudioSource>(sound, name => soundMaster.AddComponent<AudioSource>());
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        Vector3 offset = new Vector3(x, y, z);
        g.transform.position = parent ? parent.transform.position + offset : offset;
        if (parent) g.transform.parent = parent.transform;
        return g;
    }

    static T UI<T>(string name) where T : Component
    {
        GameObject g = new GameObject(name, typeof(RectTransform));
        return g.GetComponent<T>() ?? g.AddComponent<T>();
    }

    static Button Button(string name, UnityAction onClick)
    {
        Button button = UI<Button>(name);
        button.onClick.AddListener(onClick);
        return button;
    }

    // A trigger box with its script, tagged for the scripts that look it up.
    static GameObject Trigger<T>(string name, float x, float z, string tag, bool active) where T : MonoBehaviour
    {
        GameObject g = Make(name, null, x, 1, z, tag);
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(6, 4, 6);
        g.AddComponent<T>();
        g.SetActive(active);
        return g;
    }

    // Colliders/FL{n} to RR{n} (WheelColliders) and FLTrans to RRTrans, inside the body's box, set on
    // the script's wheel fields as the Inspector would.
    static void Wheels(GameObject body, object number, Component script)
    {
        GameObject colliders = Make("Colliders", body);
        for (int k = 0; k < 4; k++)
        {
            float x = k % 2 == 0 ? -0.9f : 0.9f, z = k < 2 ? 1.5f : -1.5f;
            Set(script, wheelFields[k], Make(corners[k] + number, colliders, x, -0.3f, z).AddComponent<WheelCollider>());
            Set(script, corners[k], Make(corners[k] + "Trans", body, x, -0.5f, z).transform);
        }
    }

    // Each public field of type T still empty gets an object named after the field.
    static void Fill<T>(Component script, Func<string, T> make)
    {
        foreach (FieldInfo field in script.GetType().GetFields())
            if (field.FieldType == typeof(T) && field.GetValue(script) == null) field.SetValue(script, make(field.Name));
    }

    static void Set(Component script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);
}
