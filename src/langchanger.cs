/*
 * Each time it is enabled, waits for the next fixed-update step, then sets its Text to entry
 * langnumber of the active language.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class langchanger : MonoBehaviour
{
    public int langnumber;
    private void OnEnable()
    {
        StartCoroutine(changeit());
    }
    IEnumerator changeit()
    {
        yield return new WaitForFixedUpdate();
        GetComponent<Text>().text = lang.ins.text(langnumber);
    }
}
