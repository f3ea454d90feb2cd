/*
 * Pans the camera toward a target with a springy move while a tiled background drifts the opposite
 * way for parallax. Before each move, checkbackgr finds the tile cell nearest the background
 * offset. When that cell changes, it re-places tiles around it. tilenums holds x,y cell offsets in
 * pairs, one pair per tile.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class cam : MonoBehaviour
{
    public Transform backgr;
    public Transform[] tiles;
    /// <summary>
    /// World size of one background tile cell; positions are divided by it and rounded to get cell
    /// indices.
    /// </summary>
    float unit = 19.763f;
    public int[] tilenums = new int[] { -1, -1 };
    int[] curtile = new int[2];
    public void Awake()
    {
        // Fixes the visible half-width at 10.6664 units for any aspect ratio; a 1080x1920 screen
        // gets a size of about 18.96.
        GetComponent<Camera>().orthographicSize = 10.6664f / Screen.width * Screen.height;
    }
    public void moveit(Vector3 pos)
    {
        checkbackgr();
        var temp = pos - transform.position;
        // Blendable moves add up: 40% elastic plus 60% linear covers the whole offset for the
        // camera, while the background moves back by 25% of it.
        transform.DOBlendableMoveBy(temp * 0.4f, 1.5f).SetEase(Ease.OutElastic, 0.1f);
        backgr.DOBlendableMoveBy(-temp * 0.1f, 1.5f).SetEase(Ease.OutElastic, 0.1f);
        transform.DOBlendableMoveBy(temp * 0.6f, 0.5f);
        backgr.DOBlendableMoveBy(-temp * 0.15f, 0.5f);
    }
    void checkbackgr()
    {
        int[] newtile = new int[] { Mathf.RoundToInt(-backgr.transform.localPosition.x / unit), Mathf.RoundToInt(-backgr.transform.localPosition.y / unit) };
        if(newtile[0] == curtile[0] && newtile[1] == curtile[1])
        {
            return;
        }
        var temptiles = new List<Transform>(tiles);
        var temparray = new List<int>(tilenums);
        // A tile already on a wanted cell is removed from both lists along with its offset pair,
        // and the indices step back so entries shifted into the freed slots are rechecked.
        for (int i = 0; i < temparray.Count; i += 2)
        {
            for (int x = 0; x < temptiles.Count; x++)
            {
                if (x < 0)
                {
                    x = 0;
                }
                if (i < 0)
                {
                    i = 0;
                }
                var gettilenum = getnum(temptiles[x]);
                if (temparray[i] == gettilenum[0] - newtile[0] && temparray[i + 1] == gettilenum[1] - newtile[1])
                {
                    temptiles.RemoveAt(x);
                    temparray.RemoveAt(i + 1);
                    temparray.RemoveAt(i);
                    x--;
                    i -= 2;
                }
            }
        }
        // Leftover tiles take the leftover offset pairs in order.
        for (int i = 0; i < temptiles.Count; i++)
        {
            temptiles[i].localPosition = new Vector3((temparray[i * 2] + newtile[0]) * unit, ((temparray[(i * 2) + 1] + newtile[1]) * unit), 10);
            // Tiles on odd cells get a scale of -1.93 on that axis and tiles on even cells get
            // 1.93, so alternate cells are mirrored.
            temptiles[i].localScale = new Vector3((Mathf.RoundToInt(Mathf.Abs(temptiles[i].localPosition.x) / unit) % 2 * 2 - 1) * -1.93f, (Mathf.RoundToInt(Mathf.Abs(temptiles[i].localPosition.y) / unit) % 2 * 2 - 1) * -1.93f, 1.93f);
        }
        curtile[0] = newtile[0];
        curtile[1] = newtile[1];
    }
    int[] getnum(Transform tiletransform)
    {
        return new int[] { Mathf.RoundToInt(tiletransform.transform.localPosition.x / unit), Mathf.RoundToInt(tiletransform.transform.localPosition.y / unit) };
    }
}
