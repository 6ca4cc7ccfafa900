/*
 * Runs the race clock. A coroutine counts the static time down once per second from
 * Params.startTime. At 5 or less it turns the text red and plays a sound on every tick, and at 0
 * or less it shows the result screen and stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DriftTimer : MonoBehaviour
{
    /// <summary>
    /// Static so pickup code such as PlayerDrift can add seconds while the race runs.
    /// </summary>
    public static int time;
    public Text timer;
    public ResultDriftManager ResultDriftManager;

    public Color redColor;

    /// <summary>
    /// The same enumerator instance is kept so StartTimer and StopTimer act on one running
    /// coroutine.
    /// </summary>
    public IEnumerator coroutine;

    // Start is called before the first frame update
    void Start()
    {
        time = Params.startTime;
        coroutine = TimerDown();
        StartTimer();
    }

    // Update is called once per frame
    public void Update()
    {

    }

    public IEnumerator TimerDown()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            time--;

            if (time <= 5)
            {
                // The colour is never reset, so the text stays red even if bonuses later lift time
                // above 5.
                timer.color = Color.red;
                FindObjectOfType<AudioManager>().Play("Coin");
            }
            if (time <= 0)
            {
                StopCoroutine(coroutine);
                ResultDriftManager.ShowResultScreen();
                StopTimer();
            }

            timer.text = time.ToString();

        }
    }

    public void StartTimer()
    {
        StartCoroutine(coroutine);
    }

    public void StopTimer()
    {
        StopCoroutine(coroutine);
    }
}
