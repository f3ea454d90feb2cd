/*
 * Animates a hint hand that sweeps across the screen twice in a given direction and fades in the
 * instructions text. start runs moveit by name so that stop can cancel it, kill its tweens and
 * hide the image.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class handmove : MonoBehaviour
{
    Image img;
    RectTransform rect;
    public Text instructions;
    private void Awake()
    {
        img = GetComponent<Image>();
        rect = GetComponent<RectTransform>();
    }
    public void start(int dir)
    {
        StartCoroutine("moveit", dir);
    }
    public void stop()
    {
        StopCoroutine("moveit");
        rect.DOKill();
        img.DOKill();
        img.color = new Color(1, 1, 1, 0);
        img.enabled = false;
    }
    private void OnDisable()
    {
        // Leaves the instructions dark grey but fully transparent, ready for the next fade-in.
        instructions.color = new Color(54f / 255f, 54f / 255f, 54f / 255f, 0);
    }
    IEnumerator moveit(int dir)
    {
        // Skipped once the "insshow" count passes 7.
        if (PlayerPrefs.GetInt("insshow") > 7)
        {
            yield break;
        }
        var movement = Vector2.zero;
        // dir 0 starts at x -120 and sweeps to 276 (-2.3 times the start), dir 1 mirrors that, and
        // any other value goes from y -120 up to 276.
        if (dir == 0)
        {
            movement = new Vector2(-400 * 0.3f, 0);
        }
        else if(dir == 1)
        {
            movement = new Vector2(400 * 0.3f, 0);
        }
        else
        {
            movement = new Vector2(0, -400 * 0.3f);
        }
        rect.anchoredPosition = movement;
        img.enabled = true;
        instructions.DOFade(0.9f, 0.4f);
        img.DOFade(0.6f, 0.7f);
        rect.DOAnchorPos(-2.3f * movement, 1.5f).SetEase(Ease.InOutQuint);
        yield return new WaitForSeconds(0.8f);
        img.DOFade(0f, 0.7f);
        yield return new WaitForSeconds(0.7f);
        rect.anchoredPosition = movement;
        img.enabled = true;
        img.DOFade(0.6f, 0.7f);
        rect.DOAnchorPos(-2.3f * movement, 1.5f).SetEase(Ease.InOutQuint);
        yield return new WaitForSeconds(0.8f);
        img.DOFade(0f, 0.7f);
    }
}
