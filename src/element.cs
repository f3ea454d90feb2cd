/*
 * Makes a UI element pop in and out. Awake remembers the layout position, makes sure a CanvasGroup
 * exists, and starts the element hidden and tiny. appear and disappear then tween fade, scale,
 * position and rotation relative to that stored position.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class element : MonoBehaviour
{
    RectTransform rect;
    CanvasGroup group;
    Vector2 rectpos;
    private void Awake()
    {
        rect = GetComponent<RectTransform>();
        rectpos = rect.anchoredPosition;
        if (!GetComponent<CanvasGroup>())
        {
            group = gameObject.AddComponent<CanvasGroup>();
        }
        else
        {
            group = GetComponent<CanvasGroup>();
        }
        // Elements without a Button neither take input nor block clicks aimed at what lies beneath
        // them.
        if(GetComponent<Button>() == null)
        {
            group.interactable = false;
            group.blocksRaycasts = false;
        }
        group.alpha = 0;
        transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
    }
    public void appear()
    {
        rect.anchoredPosition = rectpos + new Vector2(0, -75);
        group.DOFade(1, 0.5f);
        rect.DOScale(1, 0.5f);
        rect.DOAnchorPos(rectpos, Random.Range(0.5f, 0.75f));
        // Integer Random.Range excludes its maximum, so this gives -1 or 0; 0 becomes 1, which
        // picks a side at random.
        var dir = Random.Range(-1, 1);
        if(dir == 0)
        {
            dir = 1;
        }
        rect.localEulerAngles = new Vector3(0, 0, 90 * dir);
        rect.DORotate(new Vector3(0, 0, 0), Random.Range(1.5f, 2.5f)).SetEase(Ease.OutElastic, Random.Range(0.5f, 1f));
    }
    public void disappear()
    {
        // Running tweens are killed first so that an unfinished appear cannot fight the exit.
        rect.DOKill();
        group.DOKill();
        group.DOFade(0.01f, 1f);
        rect.DOScale(0.01f, 1f);
        rect.DOAnchorPos(rectpos + new Vector2(0, 75), Random.Range(0.5f, 1f));
        var dir = Random.Range(-1, 1);
        if (dir == 0)
        {
            dir = 1;
        }
        // FastBeyond360 makes it spin two full turns instead of taking the shortest path.
        rect.DORotate(new Vector3(0, 0, 720 * dir), 1f, RotateMode.FastBeyond360);
    }
}
