/*
 * Counts enables of this panel. Until the saved rated flag is 1, every fifth enable waits three
 * seconds, then shows help, plays a sound and shakes the panel; opencurratepage sets that flag.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class rateme : MonoBehaviour
{
	
	int counter;
	
	void OnEnable ()
	{
		if(PlayerPrefs.GetInt("rated")==1)
			return;
		
		counter++;
		
		if (counter % 5 == 0) {
			StartCoroutine ("shake");
		}
	}

	IEnumerator shake ()
	{
		yield return new WaitForSeconds (3f);
		GetComponentInChildren<showfirst>().showhelp();
		GetComponent<AudioSource>().Play();
		transform.GetComponent<RectTransform> ().DOShakeAnchorPos (0.5f, new Vector2 (30f, 30f), 15, 45f,false);
	}
	
	public void opencurratepage ()
	{
		Application.OpenURL ("market://details?id=com.velsaza.wordify");
		PlayerPrefs.SetInt ("rated", 1);
	}
}
