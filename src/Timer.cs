/*
 * Counts a Text label down once per second from a stored iterator, which StartTimer and StopTimer
 * resume and pause rather than restart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public Text timer;

    public Color redColor;

    public IEnumerator coroutine;

    int time = 10;
    // Start is called before the first frame update
    void Start()
    {
        // StartTimer needs this iterator, so it must be called after Start has run.
        coroutine = TimerDown();
    }

    // Update is called once per frame
    public void Update()
    {
        
    }


    public IEnumerator TimerDown()
    {
     

      while (true)
        {
            yield return new WaitForSeconds(1f);

            time--;

            if(time <= 0)
            {
                StopCoroutine(coroutine);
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

    public void ResetTimer()
    {
        // Set one above ten because the loop decrements before displaying, so the next tick shows
        // 10.
        time = 11;
    }

    
}
