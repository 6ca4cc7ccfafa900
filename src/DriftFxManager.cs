using UnityEngine;

/// <summary>
/// Shows the race's bonus effects.
/// </summary>
public class DriftFxManager : MonoBehaviour
{
    public static DriftFxManager instance;

    public GameObject bonusTime2;
    public Animator bonusTime2Anim;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The "+3 SEC" bonus of every fifth hit.
    /// </summary>
    public void ShowBonusTime2()
    {
        bonusTime2.SetActive(true);
        bonusTime2Anim.SetTrigger("show");
    }
}
