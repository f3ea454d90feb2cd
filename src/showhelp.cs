/*
 * Restarts the hint on each active object tagged warning; every such object needs a showfirst
 * component.
 */
using DG.Tweening;
using UnityEngine;

public class showhelp : MonoBehaviour {

    public void presshelp()
    {

        GameObject[] warnings = GameObject.FindGameObjectsWithTag("warning");
        foreach (GameObject el in warnings)
        {
            el.GetComponent<showfirst>().showhelp();
        }
    }
}
