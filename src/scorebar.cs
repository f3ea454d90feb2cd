/*
 * Shows the latest attempt's score as a marker on a bar scaled to the high score. When no high
 * score is saved, enabling only hides the bar. Otherwise it fades the bar in after a pause, then
 * tweens the marker and the score text from their previous values to the newest score in listsave.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class scorebar : MonoBehaviour {

    public Text highestscoretext;
    public Text curscoretext;
    public CanvasGroup bar;
    public RectTransform line;
    private int curscore;
    private float score;
    private float length;
    void Awake()
    {
        // Height of this bar; a score equal to the high score puts the marker at the top.
        length = GetComponent<RectTransform>().sizeDelta.y;
    }
    void OnEnable()
    {
        bar.alpha = 0;
        if (!PlayerPrefs.HasKey("highestscore"))
        {
            return;
        }
        score = PlayerPrefs.GetInt("highestscore");
        line.anchoredPosition = new Vector2(0, curscore / score * length);
        highestscoretext.text = "" + score;
        StartCoroutine("move");
    }

    IEnumerator move()
    {
        yield return new WaitForSeconds(1);

        bar.DOFade(1, 1);
        yield return new WaitForSeconds(0.75f);
        float tempscore = 0;
        if (savedata.ins.listsave.Count > 0)
        {
            tempscore = savedata.ins.listsave[savedata.ins.listsave.Count - 1].scoretotal;
        }
        // Marker height is the score's share of the high score, so 50 of 200 on a 400-unit bar
        // gives 100.
        line.DOAnchorPos(new Vector2(0, tempscore / score * length), 3).SetEase(Ease.InOutSine);

        DOTween.To(() => curscore, x => curscore = x, (int)tempscore, 3).SetEase(Ease.InOutSine).OnUpdate(changescore);

    }
    void changescore()
    {
        curscoretext.text = "" + curscore;
    }
}
