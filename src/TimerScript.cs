/*
 * Runs a start countdown. A coroutine started in Start waits 2.5 seconds per step, showing 3, 2
 * and 1 with a particle effect, then "Go", then hides the text. Update hides the text early when
 * SceneControl raises CountFinish.
 */
using UnityEngine;
using System.Collections;

public class TimerScript : MonoBehaviour
{
    public GUIText CountDown;
    public GameObject Particlee;
    bool trt;
    void Start()
    {
        Particlee.SetActive(false);
        StartCoroutine(RunCountDown(2.5f));
        CountDown.enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (SceneControl.CountFinish)
        {
            CountDown.enabled = false;            
            // Clearing the flag makes this run once, but the coroutine keeps going, so the
            // particle still turns on and off later.
            SceneControl.CountFinish = false;
        }
        
    }
    IEnumerator RunCountDown(float interval)
    {
        int count = 1;
        while (count < 4)
        {
            yield return new WaitForSeconds(interval);
            // count runs from 1 to 3, so 4 - count shows 3, 2, 1. Five waits of 2.5 seconds put
            // the hide at 12.5 seconds.
            CountDown.text = "" + (4 - count);
            Particlee.SetActive(true);
            count++;
        }        
        yield return new WaitForSeconds(interval);
        CountDown.text = "Go";
        Particlee.SetActive(false);
        yield return new WaitForSeconds(interval);
        CountDown.enabled = false;
        
    }


}
