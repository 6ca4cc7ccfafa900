// Plays the engine's part: builds each scene as its scene file would when SceneManager loads it
// (the objects, their tags and the references between scripts), runs frames and delivers input.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// One frame at 60 frames a second, about 0.0167 s; every Run, RunUntil and Load step advances
    /// the clock by it.
    /// </summary>
    public const float frame = 1f / 60f;

    /// <summary>
    /// Names the scenes in build order and builds each one when it is loaded.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenesInBuild = new[] { "Main_menu", "Drift_list", "Drift" };
        // Removing before adding keeps a single Build handler even if Register runs twice, so a
        // scene is not built twice.
        SceneManager.sceneLoaded -= Build;
        SceneManager.sceneLoaded += Build;
    }

    /// <summary>
    /// Runs after Engine.Reset has cleared the old objects, so each build starts from an empty
    /// scene; Drift_list gets no objects.
    /// </summary>
    static void Build(Scene scene)
    {
        if (scene.name == "Drift")
        {
            BuildDrift();
        }
        else if (scene.name == "Main_menu")
        {
            BuildMainMenu();
        }
    }

    /// <summary>
    /// Asks for the scene, runs the frame at whose end it is built, then its first frame.
    /// </summary>
    public static void Load(string name)
    {
        // LoadScene only records the name, so the first frame below still runs the old scene's
        // scripts before the switch.
        SceneManager.LoadScene(name);
        Engine.Frame(frame);
        Engine.Frame(frame);
    }

    public static void Run(float seconds)
    {
        // Run(1) takes about 60 frames.
        for (float t = 0; t < seconds; t += frame)
        {
            Engine.Frame(frame);
        }
    }

    /// <summary>
    /// Runs frames until the condition holds, for at most maxSeconds.
    /// </summary>
    public static bool RunUntil(Func<bool> condition, float maxSeconds)
    {
        // The condition is checked before each frame, so a condition that is already true runs no
        // frame; on a timeout the final check returns false.
        for (float t = 0; t < maxSeconds && !condition(); t += frame)
        {
            Engine.Frame(frame);
        }
        return condition();
    }

    /// <summary>
    /// Two trigger colliders meet: each side's OnTriggerEnter2D gets the other's collider.
    /// </summary>
    public static void Hit(GameObject a, GameObject b)
    {
        // SendMessage reaches every script on the object, so both the car's scripts and, for
        // example, ResultDriftManager on the finish line see the contact; a side without a
        // Collider2D passes null.
        a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
        b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
    }

    public static void BuildDrift()
    {
        // Prefab fields get plain scene objects; their tags (Cube, Watch) carry over to the clones
        // that Program later filters by.
        DriftManager manager = Add<DriftManager>("DriftManager");
        manager.roadPrefab = new GameObject("Road_sector");
        manager.donutPrefabSmall = Collidable("Donut_small", "Cube");
        manager.donutPrefabMed = Collidable("Donut_medium", "Cube");
        manager.donutPrefabBig = Collidable("Donut_big", "Cube");
        manager.curve_1 = Collidable("Curve_1", "Cube");
        manager.curve_2 = Collidable("Curve_2", "Cube");
        manager.linePrefab_1 = Collidable("Line_1", "Cube");
        manager.watch = Collidable("Watch", "Watch");
        manager.trafficBots_1 = Collidable("Traffic_bot_1", "Untagged");
        manager.trafficBots_2 = Collidable("Traffic_bot_2", "Untagged");
        manager.trafficBots_3 = Collidable("Traffic_bot_3", "Untagged");
        foreach (string parent in new[] { "Road", "Cubes", "Watches", "Traffic" })
        {
            new GameObject(parent).tag = parent;
        }

        GameObject player = Collidable("Player", "Player");
        player.AddComponent<Rigidbody2D>();
        DriftCarController car = player.AddComponent<DriftCarController>();
        player.AddComponent<PlayerDrift>();
        manager.player = player.transform;
        manager.DriftCarController = car;
        manager.playerCar = Add<Image>("Player_car_image");

        // AdsManager sits on the same object because it finds ResultDriftManager through its own
        // GetComponent.
        ResultDriftManager result = Collidable("Finish_line", "Untagged").AddComponent<ResultDriftManager>();
        result.ads = result.gameObject.AddComponent<AdsManager>();
        manager.finishLine = result.transform;
        // Fill creates resultScreen, nextBtn and backBtnObj, so they can be hidden only after it
        // runs.
        Fill(result);
        result.resultScreen.SetActive(false);
        result.nextBtn.SetActive(false);
        result.backBtnObj.SetActive(false);

        LongClickLeftButton left = Add<LongClickLeftButton>("Button_left");
        LongClickRightButton right = Add<LongClickRightButton>("Button_right");
        left.DriftCarController = car;
        right.DriftCarController = car;
        manager.btnLeft = left.gameObject;
        manager.btnRight = right.gameObject;

        manager.goText = Add<Text>("Go_text");
        // Starts as READY so that Program's wait for GO! sees the manager change it.
        manager.goText.text = "READY";
        manager.goTextObj = manager.goText.gameObject;
        // Comes after the explicit assignments, so only fields that are still null get generated
        // objects.
        Fill(manager);

        DriftTimer timer = Add<DriftTimer>("Drift_timer");
        timer.ResultDriftManager = result;
        Fill(timer);

        Add<AudioManager>("AudioManager");
        DriftFxManager fx = Add<DriftFxManager>("DriftFxManager");
        fx.bonusTime2Anim = Add<Animator>("Bonus_time_3_sec");
        fx.bonusTime2 = fx.bonusTime2Anim.gameObject;
        fx.bonusTime2.AddComponent<Text>().text = "+3 SEC";
        // Hidden until ShowBonusTime2 turns it on.
        fx.bonusTime2.SetActive(false);
    }

    public static void BuildMainMenu()
    {
        QuestManager quests = Add<QuestManager>("QuestManager");
        Fill(quests);
        // GetFields() also lists public static fields; each claimReward_ or completeReward_ field
        // must hold a GameObject, which Fill gave it, or the cast throws.
        foreach (FieldInfo field in typeof(QuestManager).GetFields())
        {
            if (field.Name.StartsWith("claimReward_") || field.Name.StartsWith("completeReward_"))
            {
                ((GameObject)field.GetValue(quests)).SetActive(false);
            }
        }

        TutorialManager tutorial = Add<TutorialManager>("TutorialManager");
        tutorial.tutorAnim = Add<Animator>("Tutorial_popup");
        tutorial.tutorPopup = tutorial.tutorAnim.gameObject;
        // Starts hidden, so Program can wait for TutorialManager to show it.
        tutorial.tutorPopup.SetActive(false);

        Add<Purchaser>("Purchaser");
        Add<IAPmanager>("IAPmanager");
        Add<AudioManager>("AudioManager");
        Add<FPSDisplay>("FPSDisplay");

        ScaleManager scale = Add<ScaleManager>("ScaleManager");
        scale.slide1 = Add<RectTransform>("Slide_1").gameObject;
        scale.slide2 = Add<RectTransform>("Slide_2").gameObject;

        Text title = Add<Text>("Title");
        title.text = "DRIFT";
        title.gameObject.AddComponent<FontManager>();

        Fill(Add<Timer>("Timer"));
    }

    /// <summary>
    /// Each call makes a new object with the given name, holding one new T.
    /// </summary>
    static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    static GameObject Collidable(string name, string tag)
    {
        GameObject collidable = new GameObject(name);
        collidable.tag = tag;
        // Gives Hit a collider to pass to the other side.
        collidable.AddComponent<Collider2D>();
        return collidable;
    }

    /// <summary>
    /// Gives each empty public field that only holds a UI element a new object of its type.
    /// </summary>
    static void Fill(Component target)
    {
        // Checks run in order: non-null fields are kept; then GameObject, Transform (the new
        // object's own transform), any Component type through AddComponent, and Gradient; ints,
        // strings, arrays and other types stay as they are. Each new object is named after its
        // field, so resultScreen becomes an object named resultScreen.
        foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            if (field.GetValue(target) != null)
            {
                continue;
            }
            if (type == typeof(GameObject))
            {
                field.SetValue(target, new GameObject(field.Name));
            }
            else if (type == typeof(Transform))
            {
                field.SetValue(target, new GameObject(field.Name).transform);
            }
            else if (typeof(Component).IsAssignableFrom(type))
            {
                field.SetValue(target, new GameObject(field.Name).AddComponent(type));
            }
            else if (type == typeof(Gradient))
            {
                field.SetValue(target, new Gradient());
            }
        }
    }
}
