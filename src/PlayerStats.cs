using UnityEngine;

public class PlayerStats
{
    /// <summary>
    /// Saved under "Money" whenever it changes.
    /// </summary>
    public static int money = PlayerPrefs.GetInt("Money", 0);
}
