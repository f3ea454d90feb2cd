/*
 * Animates a label showing the coming attempt's number: it pops in rotating and rising, stays
 * three seconds, then spins away upward while shrinking and fading.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class showtry : MonoBehaviour {
    public Text txt;

    RectTransform rect;
    CanvasGroup group;
    Vector2 rectpos;
    void Awake()
    {
        rect = GetComponent<RectTransform>();
        rectpos = rect.anchoredPosition;
        // Starts invisible and nearly zero-sized, the state that appear animates from.
        group = gameObject.AddComponent<CanvasGroup>();
        group.alpha = 0;
        transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
    }
    void OnEnable()
    {
        // One more than attemptnumber, which is the number save will give the next record.
        txt.text = "" + (savedata.ins.attemptnumber + 1);
        StartCoroutine("show");
    }
    IEnumerator show()
    {
        appear();
        yield return new WaitForSeconds(3f);
        disappear();
    }

    public void appear()
    {
        rect.anchoredPosition = rectpos + new Vector2(0, -75);
        group.DOFade(1, .5f);
        rect.DOScale(1, .5f);
        rect.DOAnchorPos(rectpos, Random.Range(0.5f, 0.75f));
        // The integer Random.Range excludes its maximum, so it gives -1 or 0, and 0 becomes 1; the
        // starting tilt is therefore -90 or 90 degrees.
        int randnum = Random.Range(-1, 1);

        if (randnum == 0)
        {
            randnum = 1;
        }
        rect.localEulerAngles = new Vector3(0, 0, 90 * randnum);
        rect.DORotate(new Vector3(0, 0, 0), Random.Range(1.5f, 2.5f), RotateMode.Fast).SetEase(Ease.OutElastic, Random.Range(0.5f, 1));
    }
    public void disappear()
    {
        group.DOFade(0, 1f);
        rect.DOScale(0.01f, 1);
        rect.DOAnchorPos(rectpos + new Vector2(0, 75), Random.Range(0.5f, 1f));
        int randnum = Random.Range(-1, 1);

        if (randnum == 0)
        {
            randnum = 1;
        }
        // FastBeyond360 keeps the full two turns instead of reducing 720 degrees to no rotation.
        rect.DORotate(new Vector3(0, 0, 720 * randnum), 1f, RotateMode.FastBeyond360);
    }
    }
