using UnityEngine;

/// <summary>
/// Values shared between the scenes.
/// </summary>
public class Params
{
    /// <summary>
    /// 0 steers with the hold buttons; 1 hides them.
    /// </summary>
    public static int controlType = 0;
    /// <summary>
    /// Seconds a watch adds.
    /// </summary>
    public static int bonusTime = 5;
    /// <summary>
    /// Seconds a race lasts.
    /// </summary>
    public static int startTime = 20;
    public static bool driftAddForce;

    public static int currentDriftLevel = PlayerPrefs.GetInt("CurrentDriftLevel", 1);
    public static int driftLevelAmount = CsvDriftManager.levels.Count;

    public static int rateUsCounter;
    public static bool isNotify;

    /// <summary>
    /// The target score in the level table's row for currentDriftLevel.
    /// </summary>
    public static int currentDriftTarget
    {
        get { return int.Parse(CsvDriftManager.Find_level(currentDriftLevel.ToString()).target); }
    }
}
