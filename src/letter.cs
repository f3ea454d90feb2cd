/*
 * Animates one word tile. Awake hides it as a tiny, transparent red sprite. appear labels it,
 * fades and scales it in, and springs it into its board spot while spinning back to upright.
 * disappear drops, shrinks and spins it, then destroys it a second later. settle jumps its running
 * tweens to their end.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class letter : MonoBehaviour
{
	public Text curletter;

	private SpriteRenderer spriteren;
	public bool wrong;
	// Use this for initialization
	void Awake ()
	{
		spriteren = GetComponent<SpriteRenderer> ();
		spriteren.color = new Color (1f, 0f, 0f, 0f);
		transform.localScale = new Vector3(0.01f,0.01f,0.01f);
	}

	public void appear(Vector2 pos,string lettertext)
	{
		curletter.text = lettertext;
		spriteren.DOFade (1f, 0.5f);
		transform.DOScale (1f, 0.5f);
		transform.DOMove (new Vector3 (pos.x, pos.y, 0f),Random.Range(0.5f,1.25f)).SetEase(Ease.OutElastic,Random.Range(1f,2f));

		// Integer Random.Range excludes the upper bound, so this yields -1 or 0; turning 0 into 1
		// leaves a random spin direction of -1 or 1.
		int val = Random.Range (-1, 1);
		if (val == 0)
			val = 1;
		
		transform.localEulerAngles = new Vector3 (0f, 0f, 180*val);
		transform.DORotate (new Vector3 (0f, 0f, 0f), Random.Range(0.5f,1.25f)).SetEase(Ease.OutElastic,Random.Range(1f,2f));
	}

	public void disappear()
	{
		// Resets the tile to opaque red before fading, which also replaces an orange tint set by
		// colorletter.
		spriteren.color = new Color (1f, 0f, 0f);
		spriteren.DOFade (0.01f, 1f);
		transform.DOScale (0.01f, 1f);
		transform.DOMove (new Vector3 (transform.position.x,transform.position.y-2f , 0f),1f).SetEase(Ease.InBack,Random.Range(2f,5f));
		int val = Random.Range (-1, 1);
		if (val == 0)
			val = 1;
		transform.DORotate (new Vector3 (0f, 0f, 720*val), 1f, RotateMode.FastBeyond360);

		StartCoroutine ("erase");
	}

	IEnumerator erase ()
	{
		yield return new WaitForSeconds (1f);
		Destroy (gameObject);
	}

	public void settle ()
	{
		spriteren.color = new Color (1f, 0f, 0f);
		transform.DOComplete ();
	}
}
