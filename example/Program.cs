// The game's start: plays as a user does, at 60 frames a second, and prints what the game shows
// after each step.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // The host sets the screen a 1080 by 2220 portrait phone would report, and derives the
        // aspect from it: 1080 / 2220 ≈ 0.486.
        Screen.width = 1080;
        Screen.height = 2220;
        Camera.main.aspect = (float)Screen.width / Screen.height;
        // Must come before the first Load, since a scene's objects are built only by the handler
        // this registers.
        Scenes.Register();

        Scenes.Load("Drift");
        // Polls before each frame, for up to 2 s (120 frames), until the countdown text that
        // starts as READY reads GO!.
        Scenes.RunUntil(() => Object.FindObjectOfType<DriftManager>().goText.text == "GO!", 2);
        Show("Race started");

        LongClickLeftButton left = Object.FindObjectOfType<LongClickLeftButton>();
        // A held press: pointer down, 1 s of frames, then pointer up.
        left.OnPointerDown(new UnityEngine.EventSystems.PointerEventData());
        Scenes.Run(1);
        left.OnPointerUp(new UnityEngine.EventSystems.PointerEventData());
        Transform car = GameObject.FindGameObjectWithTag("Player").transform;
        Show("Held left for 1 s: car at " + car.position.x.ToString("0") + ", " + car.position.y.ToString("0") + ", turned " + car.rotation.eulerAngles.z.ToString("0") + " degrees");

        // Only spawned copies count: Instantiate adds "(Clone)" to the name, which the tagged
        // prefab objects lack; at least six must exist or cubes[i] throws.
        List<GameObject> cubes = Engine.objects.FindAll(o => o.tag == "Cube" && o.name.EndsWith("(Clone)"));
        for (int i = 0; i < 6; i++)
        {
            Scenes.Hit(car.gameObject, cubes[i]);
        }
        Scenes.Hit(car.gameObject, Engine.objects.Find(o => o.tag == "Watch" && o.name.EndsWith("(Clone)")));
        // Run(frame) runs exactly one frame: t = 0 < 1/60 passes once, then t equals frame and the
        // loop stops.
        Scenes.Run(Scenes.frame);
        Show("Hit six cubes and a watch");

        ResultDriftManager result = Object.FindObjectOfType<ResultDriftManager>();
        Scenes.Hit(car.gameObject, result.gameObject);
        Scenes.RunUntil(() => result.resultScreen.activeSelf, 2);
        Show("Crossed the finish line");

        result.NextLevel();
        // A scene change asked for inside a frame shows up only after that frame ends, so this
        // waits for the name to differ.
        Scenes.RunUntil(() => SceneManager.GetActiveScene().name != "Drift", 2);
        Show("Pressed Next level");

        Scenes.Load("Main_menu");
        TutorialManager tutorial = Object.FindObjectOfType<TutorialManager>();
        Scenes.RunUntil(() => tutorial.tutorPopup.activeSelf, 4);
        Show("Main menu opened");

        tutorial.CloseTutorial();
        Object.FindObjectOfType<Purchaser>().Buy10000Coins();
        Scenes.Run(Scenes.frame);
        Show("Closed the tutorial and tapped Buy 10000 coins");
    }

    static void Show(string step)
    {
        Console.WriteLine("== " + step);
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name + ", money: " + PlayerStats.money + ", level: " + Params.currentDriftLevel + ", clock: " + DriftTimer.time);
        List<string> texts = new List<string>();
        List<string> hidden = new List<string>();
        foreach (GameObject gameObject in Engine.objects)
        {
            Text text = gameObject.GetComponent<Text>();
            // Hidden objects are listed by name only; active ones are listed only when their Text
            // is non-empty.
            if (!gameObject.activeSelf)
            {
                hidden.Add(gameObject.name);
            }
            else if (text != null && text.text != "")
            {
                texts.Add(gameObject.name + " \"" + text.text + "\"");
            }
        }
        Console.WriteLine("texts: " + string.Join(", ", texts));
        Console.WriteLine("hidden: " + string.Join(", ", hidden));
        // Null until some script's OnGUI has drawn a label.
        if (GUI.label != null)
        {
            Console.WriteLine("fps counter: " + GUI.label);
        }
    }
}
