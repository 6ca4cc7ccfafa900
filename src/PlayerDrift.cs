/*
 * Scores trigger hits. Each "Cube" adds 2 points, and every fifth Cube adds 3 seconds to the timer
 * and shows a bonus effect. A "Watch" adds Params.bonusTime seconds.
 */
using UnityEngine;

public class PlayerDrift : MonoBehaviour
{

    public static int driftScore = 0;
    /// <summary>
    /// Counts Cubes toward the next bonus. It returns to 0 only when it reaches 5.
    /// </summary>
    int driftCounter = 0;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "Cube")
        {
            driftCounter++;
            driftScore += 2;

            if (driftCounter == 5)
            {
                DriftTimer.time += 3;
                driftCounter = 0;
                DriftFxManager.instance.ShowBonusTime2();
            }
        }

        if (col.gameObject.tag == "Watch")
        {
            DriftTimer.time += Params.bonusTime;
        }

    }
}
