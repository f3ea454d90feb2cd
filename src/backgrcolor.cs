/*
 * Every 5 to 10 seconds, picks one of the first 13 entries of wordset.colors at random and tweens
 * the camera's background colour to it over that same interval, without end.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class backgrcolor : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(changecolor());
    }
    IEnumerator changecolor()
    {
        while (true)
        {
            var temptime = Random.Range(5f, 10f);
            transform.GetComponent<Camera>().DOColor(wordset.colors[Random.Range(0, 13)], temptime);
            yield return new WaitForSeconds(temptime);
        }
    }
}
