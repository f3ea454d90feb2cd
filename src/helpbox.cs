/*
 * Holds an Image and a RectTransform for other scripts; it has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class helpbox : MonoBehaviour
{
    public RectTransform img;
    public Image image;
}
