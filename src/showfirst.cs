/*
 * Fades a grey hint text in for five seconds. This happens automatically 1.5 seconds after
 * enabling until the instructions key is set, and again whenever showhelp is called. Disabling
 * stops it, hides the text and sets the key.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class showfirst : MonoBehaviour {

    private Text hint;
    void Awake()
    {
        hint = GetComponent<Text>();
        // Grey at alpha 0, so the hint starts invisible.
        hint.color = new Color(54f / 255f, 54f / 255f, 54f / 255f, 0);

    }
    void OnEnable()
    {
        if (!PlayerPrefs.HasKey("instructions"))
        {
            StartCoroutine("showwarnings");
        }

    }
    void OnDisable()
    {
        StopCoroutine("showwarnings");
        StopCoroutine("showhelpe");
        DOTween.Kill(hint);
        hint.color = new Color(54f / 255f, 54f / 255f, 54f / 255f, 0);
        PlayerPrefs.SetInt("instructions", 1);

    }
    public void showhelp()
    {
        // Restarting makes a repeated press show the hint for a full five seconds again.
        StopCoroutine("showhelpe");
        StartCoroutine("showhelpe");
    }

    IEnumerator showhelpe()
    {
        hint.DOFade(0.9f, 0.5f);
        yield return new WaitForSeconds(5);
        hint.DOFade(0, 0.5f);
        PlayerPrefs.SetInt("instructions", 1);


    }
    IEnumerator showwarnings()
    {
        yield return new WaitForSeconds(1.5f);
        hint.DOFade(0.9f, 0.5f);
        yield return new WaitForSeconds(5);
        hint.DOFade(0, 0.5f);
        PlayerPrefs.SetInt("instructions", 1);


    }
    }
