/*
 * Draws an animated bar chart of one saved statistic on a UI canvas. When enabled it waits 1.5
 * seconds and picks the series by savechart. createchart then lays out evenly spaced ticks on both
 * axes and scales each value to the vertical axis. It hands the positions to createbars, which
 * spawns one bar every 0.15 seconds and grows it with an elastic tween. The places array carries x
 * from the tick layout and y from the scaling step into the bars.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class barchart : MonoBehaviour
{
	public GameObject hortick, vertick;
	public RectTransform verticalline, horizontalline;
	public Vector2[] places;
	public RectTransform diamondplace;
	public GameObject redline, bar;
	/// <summary>
	/// Chooses the series: 0 to 4 plot a savedata statistic against attemptnum, 5 plots wordlength
	/// against wordnumbers, and any other value draws nothing.
	/// </summary>
	public int savechart;
	public bool decimals;
	/// <summary>
	/// When true, the last horizontal label is prefixed with "Cur" and a line break; series 5 turns
	/// it off.
	/// </summary>
	public bool cur = true;
	private void OnEnable()
    {
		StartCoroutine(create());
    }

    IEnumerator create()
	{
		yield return new WaitForSeconds(1.5f);
		if(savechart == 0)
		{
			createchart(savedata.ins.attemptnum, savedata.ins.wordtotal);
		}
		if (savechart == 1)
		{
			createchart(savedata.ins.attemptnum, savedata.ins.secondtotal);
		}
		if (savechart == 2)
		{
			createchart(savedata.ins.attemptnum, savedata.ins.secondaverage);
		}
		if (savechart == 3)
		{
			createchart(savedata.ins.attemptnum, savedata.ins.scoretotal);
		}
		if (savechart == 4)
		{
			createchart(savedata.ins.attemptnum, savedata.ins.scoreaverage);
		}
		if(savechart == 5)
        {
			cur = false;
			createchart(savedata.ins.wordnumbers, savedata.ins.wordlength);
		}
	}
	void createchart(int[] attempts, float[] values)
    {
		places = new Vector2[attempts.Length];
		// The axis is split into n+1 gaps so ticks 1..n leave a margin at both ends; a width of
		// 600 with 5 attempts puts ticks at 100, 200, 300, 400 and 500.
		var segment = horizontalline.sizeDelta.x / (attempts.Length + 1);
		for (int i = 0; i < attempts.Length+1; i++)
        {
			if(i == 0)
            {
				continue;
            }
			var temp = Instantiate(hortick, transform.position, transform.rotation);
			// SetParent keeps the world transform, so local scale is reset to 1 afterwards; the
			// vertical ticks and bars do the same.
			temp.transform.SetParent(horizontalline.transform);
			temp.transform.localScale = new Vector3(1, 1, 1);
			temp.GetComponent<RectTransform>().anchoredPosition = new Vector2(i * segment, 0.5f);
			places[i - 1] = new Vector2(i * segment, 0);
			if(i == attempts.Length)
            {
				if (cur)
                {
					temp.GetComponentInChildren<Text>().text = "Cur\n" + attempts[i - 1];
				}
				else
                {
					temp.GetComponentInChildren<Text>().text = "" + attempts[i - 1];
				}
            }
			else
            {
				temp.GetComponentInChildren<Text>().text = "" + attempts[i - 1];
			}
        }
		var temphighestval = findbiggestvalue(values);
		var segment2 = verticalline.sizeDelta.y / 5f;
		// Five labels sit at fifths of the axis; with a maximum of 8 they read 1.6, 3.2, 4.8, 6.4
		// and 8, or 2, 3, 5, 6 and 8 when decimals is off.
		for (int i = 0; i < 6; i++)
		{
			if (i == 0)
			{
				continue;
			}
			var temp = Instantiate(vertick, transform.position, transform.rotation);
			temp.transform.SetParent(verticalline.transform);
			temp.transform.localScale = new Vector3(1, 1, 1);
			temp.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.5f, i * segment2);
			if (decimals)
            {
				temp.GetComponentInChildren<Text>().text = "" + (temphighestval / 5f) * i;
            }
			else
            {
				temp.GetComponentInChildren<Text>().text = "" + Mathf.Round((temphighestval / 5f) * i);
			}
		}
		for (int i = 0; i < attempts.Length; i++)
		{
			// Bar height is scaled so the largest value reaches the full axis height; if every
			// value is zero or below, the maximum is zero and the bars stay flat.
			places[i] = new Vector2(places[i].x, temphighestval > 0 ? (verticalline.sizeDelta.y / temphighestval) * values[i] : 0);
		}
		StartCoroutine(createbars(places, values));
	}
	IEnumerator createbars(Vector2[] places, float[] values)
    {
		for (int i = 0; i < places.Length; i++)
        {
			var temp = Instantiate(bar, transform.position, transform.rotation);
			temp.transform.SetParent(diamondplace.transform);
			temp.transform.localScale = new Vector3(1, 1, 1);
			var temprect = temp.GetComponent<RectTransform>();
			// Each bar is 65% of an equal share of the axis width and starts at zero height; the
			// tween then grows it to the scaled height.
			temprect.sizeDelta = new Vector2((horizontalline.sizeDelta.x / places.Length) * 0.65f, 0);
			temprect.anchoredPosition = new Vector2(places[i].x, 0);
			temprect.DOSizeDelta(new Vector2(temprect.sizeDelta.x - 0.5f, places[i].y), 1.25f).SetEase(Ease.OutElastic, Random.Range(0.01f, 0.02f));
			if (decimals)
            {
				// Rounds to one decimal place, so 3.46 shows as 3.5.
				temprect.GetComponentInChildren<Text>().text = "" + Mathf.Round(values[i] * 10) / 10;
            }
			else
            {
				temprect.GetComponentInChildren<Text>().text = "" + Mathf.Round(values[i]);
			}
			yield return new WaitForSeconds(0.15f);
		}
    }
	/// <summary>
	/// Starts from 0, so an empty or all-negative array gives 0, and returns the ceiling of the
	/// maximum: 7.2 gives 8.
	/// </summary>
	float findbiggestvalue(float[] val)
    {
		float highest = 0;
		for (int i = 0; i < val.Length; i++)
        {
			if (val[i] > highest)
            {
				highest = val[i];
			}
        }
		return Mathf.CeilToInt(highest);
    }
}
