using DG.Tweening;
using UnityEngine;

public class showhelp : MonoBehaviour {

    /// <summary>
    /// Shows the hint on every object tagged "warning"; each must carry a showfirst.
    /// </summary>
    public void presshelp()
    {

        GameObject[] tiles = GameObject.FindGameObjectsWithTag("warning");
        foreach (GameObject el in tiles)
        {
            el.GetComponent<showfirst>().showhelp();
        }
    }
}
