/*
 * Shows the player's rank on a bar. While enabled, it listens for gamecenter.onwakeupstats. On
 * enable or on that event, it hides the bar and, once ranks are loaded, runs move, which fades the
 * bar in and tweens a marker line and a counting rank text over three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class rankbar : MonoBehaviour
{
	public Text highestscoretext;
	public Text curranktext;
	int currank;
	public CanvasGroup bar;
	public RectTransform line;
	
	void OnDisable ()
	{
		gamecenter.onwakeupstats -= wakeup;
	}
	
	void OnEnable ()
	{
		gamecenter.onwakeupstats += wakeup;
		bar.alpha = 0f;

		if (!gamecenter.ins.rankloaded)
			return;
		
		StartCoroutine ("move");
	}
	
	void wakeup ()
	{
		if (!gameObject.activeSelf)
			return;

		bar.alpha = 0f;
		
		if (!gamecenter.ins.rankloaded)
			return;
		StartCoroutine ("move");
	}
	
	IEnumerator move ()
	{
		highestscoretext.text = "" + gamecenter.ins.totalplayer;
		// currank is 0 only before the first run, so the first count starts from the bottom rank;
		// later runs count from the last value shown.
		if (currank == 0) {
			currank = gamecenter.ins.totalplayer;
			curranktext.text = "" + gamecenter.ins.totalplayer;
		}
		float length = GetComponent<RectTransform>().sizeDelta.y;
		
		yield return new WaitForSeconds (1f);
		
		bar.DOFade (1f, 1f);
		
		
		yield return new WaitForSeconds (0.75f);
		
		// Maps rank 1 to the top (y = length) and rank totalplayer to y = 0. With 101 players,
		// rank 51 gives length/2. A lone player is at the top.
		line.DOAnchorPos (new Vector2 (0f, length - ((gamecenter.ins.rank - 1) * 1f / Mathf.Max (gamecenter.ins.totalplayer - 1, 1)) * length), 3f)
			.SetEase (Ease.InOutSine);

		DOTween.To (() => currank, x => currank = x, gamecenter.ins.rank, 3f)
			.SetEase (Ease.InOutSine)
			.OnUpdate (changescore);
	}


	void changescore ()
	{
		curranktext.text = "" + (currank);
		
	}
}
