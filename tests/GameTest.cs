/*
 * Base class for the xUnit tests. All tests share one engine, PlayerPrefs and the game's static
 * fields, so the constructor resets them before every test, and the assembly attribute runs tests
 * one at a time so no two tests change that state together. The helpers find the first active
 * object with a component, find the first clone with a tag, count objects by exact name, and load
 * a race and run it until the GO signal.
 */
using AppodealAds.Unity.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a clean engine, clean PlayerPrefs and the game's statics as at launch.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Params.controlType = 0;
        Params.startTime = 20;
        Params.driftAddForce = false;
        Params.currentDriftLevel = 1;
        Params.driftLevelAmount = CsvDriftManager.levels.Count;
        Params.rateUsCounter = 0;
        PlayerStats.money = 0;
        Purchaser.Instance = null;
        IAPmanager.Instance = null;
        Appodeal.shown.Clear();
        PaperPlaneTools.RateBox.Instance.shownCount = 0;
        Application.platform = RuntimePlatform.Android;
        Input.touches = new Touch[0];
        Scenes.Register();
    }

    protected static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }

    protected static GameObject Clone(string tag)
    {
        return Engine.objects.Find(o => o.tag == tag && o.name.EndsWith("(Clone)"));
    }

    protected static int Count(string name)
    {
        return Engine.objects.FindAll(o => o.name == name).Count;
    }

    /// <summary>
    /// Loads the race and runs until "GO!".
    /// </summary>
    protected static void StartRace()
    {
        Scenes.Load("Drift");
        Scenes.RunUntil(() => Params.driftAddForce, 2);
    }

    protected static AudioClip LastSound()
    {
        var played = Find<AudioManager>().GetComponent<AudioSource>().played;
        // Throws if no sound has been played yet, because the index is then -1.
        return played[played.Count - 1];
    }
}
