/*
 * Shows one menu panel at a time and opens panel 0 a second after start. switchmenu ignores
 * requests while working is set; menu.open clears that flag once the new panel has appeared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class menus : MonoBehaviour
{
	public int oldmenu = -1;
	public menu[] menuelements;
	public bool working;
 	private static menus _ins;
	
	
	public static menus ins
	{
		get {
			if (_ins == null) {
				_ins = FindObjectOfType<menus> ();
			}
			return _ins;
		}
	}
	
	void Awake ()
	{
		if (_ins == null) {
			_ins = this;
		}
	}
	
	private IEnumerator Start()
	{
		yield return new WaitForSeconds(1f);
		StartCoroutine (switchmenu (0));
	}
	
	public void switchcurmenu (int val)
	{
		StartCoroutine (switchmenu (val));
	}
	
	IEnumerator switchmenu (int curmenu)
	{
		if (working)
			yield break;
		working = true;
		
		if(oldmenu>-1)
		{
			yield return StartCoroutine(menuelements[oldmenu].close());
			yield return new WaitForSeconds(0.25f);
			menuelements[oldmenu].gameObject.SetActive(false);
		}
		
		// Activated before open so that, on first activation, the panel's Awake has filled its
		// element and button lists.
		menuelements[curmenu].gameObject.SetActive(true);

		yield return StartCoroutine(menuelements[curmenu].open());
		
		oldmenu = curmenu;
	}
}
