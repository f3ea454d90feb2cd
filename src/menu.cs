/*
 * Animates a panel's child elements in or out one by one, 0.15 s apart, while the panel's buttons
 * are disabled and dimmed. Awake keeps buttons, images and original colours in parallel lists,
 * filled only for elements that carry a Button, so one index serves all three.
 */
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
	List<Color> colors = new List<Color>();
	// Use this for initialization
	void Awake ()
	{
		elements = GetComponentsInChildren<element>();
		for (int i = 0; i < elements.Length; i++) {
			Button cbut = elements[i].transform.GetComponent<Button>();
			if(cbut)
			{
				buttons.Add(cbut);
				images.Add(elements[i].transform.GetComponent<Image>());
				colors.Add(elements[i].transform.GetComponent<Image>().color);
			}
		}
	}

	public IEnumerator open () 
	{
		// Buttons stay disabled and dimmed to 80% of their own colour while elements animate in,
		// then get that colour back.
		for (int i = 0; i < buttons.Count; i++) {
			buttons[i].enabled = false;
			images[i].DOColor(colors[i]*0.8f,0.2f);
		}

		for (int i = 0; i < elements.Length; i++) {
			elements [i].appear ();
			yield return new WaitForSeconds (0.15f);
		}

		for (int i = 0; i < buttons.Count; i++) {
			buttons[i].enabled = true;
			images[i].DOColor(colors[i],0.2f);
		}
		// Lets menus.switchmenu accept the next switch; close leaves the flag set because
		// switchmenu opens another panel right after it.
		menus.ins.working = false;

	}

	public IEnumerator close () 
	{
		for (int i = 0; i < buttons.Count; i++) {
			buttons[i].enabled = false;
			images[i].DOColor(colors[i]*0.8f,0.2f);
		}

		for (int i = 0; i < elements.Length; i++) {
			elements [i].disappear ();
			yield return new WaitForSeconds (0.15f);
		}
	}
}
