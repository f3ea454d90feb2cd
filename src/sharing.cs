/*
 * Holds a UI Text and Image reference, with no behaviour here.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class sharing : MonoBehaviour
{
	public Text sharedtext;
	public Image img;
}
