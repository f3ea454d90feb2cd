using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class menu : MonoBehaviour
{
	private element[] elements;
	public List<Button> buttons = new List<Button>();
	public List<Image> images = new List<Image>();
	// Use this for initialization
	void Awake ()
	{
		elements = GetComponentsInChildren<element>();
		for (int i = 0; i < elements.Length; i++) {
			Button cbut = elements[i].transform.GetComponent<Button>();
			if(cbut)
			{
				buttons.Add(elements[i].transform.GetComponent<Button>());
				images.Add(elements[i].transform.GetComponent<Image>());
			}
		}
	}

	public IEnumerator open () 
	{
		// Buttons stay disabled and dimmed to 80% while elements animate in, then get 125% back.
		// 0.8 × 1.25 = 1 restores the colour, unless a colour tween is still running.
		for (int i = 0; i < buttons.Count; i++) {
			buttons[i].enabled = false;
			images[i].DOColor(images[i].color*0.8f,0.2f);
		}

		for (int i = 0; i < elements.Length; i++) {
			elements [i].appear ();
			yield return new WaitForSeconds (0.15f);
		}

		for (int i = 0; i < buttons.Count; i++) {
			buttons[i].enabled = true;
			images[i].DOColor(images[i].color*1.25f,0.2f);
		}
		// Releases the lock set by menus.switchmenu. Only open clears it; close leaves it held.
		menus.ins.working = false;

	}

	public IEnumerator close () 
	{
		for (int i = 0; i < buttons.Count; i++) {
			buttons[i].enabled = false;
			images[i].DOColor(images[i].color*0.8f,0.2f);
		}

		for (int i = 0; i < elements.Length; i++) {
			elements [i].disappear ();
			yield return new WaitForSeconds (0.15f);
		}
	}
}
