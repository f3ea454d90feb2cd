/*
 * Per-word countdown reached through ins. Each starttimer run shortens the time limit, then drains
 * the circle from full while shifting its colour from green to red. When time runs out, it shows
 * 00:00 and calls gameplay.ins.success(false).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class timer : MonoBehaviour {
    private static timer _ins; // stores the instance of this script
    public Text timertext;
    public Image circle;
    public float timing = 5;
    public float curtime = 5;

    void Awake()
    {
        if (_ins == null)
        {
            _ins = this;
        }
    }
    public static timer ins //  Public instance of this class.
    {
        get
        {

            if (_ins == null)
            {
                _ins = FindObjectOfType<timer>();

            }

            return _ins;
        }
    }
    public void OnEnable()
    {
        circle.fillAmount = 1;
        // Set to 5.1 so that the first run, which subtracts 0.1, starts at 5; later runs give 4.9,
        // 4.8 and so on, never below 1.3.
        timing = 5.1f;
    }
    public void resettime()
    {
        timing = 5.1f;
    }

    public void starttime()
    {
        StartCoroutine("starttimer");
    }
    public void showtime()
    {
        circle.enabled = true;
    }
    public void hidetime()
    {
        circle.enabled = false;
    }
    public void stoptime()
    {
        // Stopping by name works because starttime started the coroutine by name.
        StopCoroutine("starttimer");
    }
    IEnumerator starttimer()
    {
        timing -= 0.1f;
        timing = Mathf.Clamp(timing, 1.3f, 5);
        curtime = timing;
        while (curtime >= 0)
        {
            curtime -= Time.deltaTime;
            circle.fillAmount = curtime / timing;
            // Red is the elapsed share of the time and green is the rest.
            circle.color = new Color(((timing - curtime) / (timing)), 1 - ((timing - curtime) / (timing)), 0, 0.75f);
            yield return null;
        }
        timertext.text = "00:00";
        gameplay.ins.success(false);



    }
}
