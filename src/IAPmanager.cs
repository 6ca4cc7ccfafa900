/*
 * Keeps the first instance created as Instance and records purchases: a NoAds flag in PlayerPrefs,
 * or 10000 coins added to money and saved.
 */
using UnityEngine;

/// <summary>
/// Grants what Purchaser's store has sold.
/// </summary>
public class IAPmanager : MonoBehaviour
{
    public static IAPmanager Instance { get; set; }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void NoAds()
    {
        PlayerPrefs.SetInt("NoAds", 1);
    }

    public void Add10000Coins()
    {
        PlayerStats.money += 10000;
        PlayerPrefs.SetInt("Money", PlayerStats.money);
    }
}
