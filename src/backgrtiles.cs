/*
 * Keeps a pool of background tiles gathered around whichever tile becomes visible. Each tile's num
 * is a grid number in which one step in x changes it by 1 and one step in y changes it by 1000.
 * When a tile is rendered, tiles in its tiles array that are not among its eight neighbours take
 * the neighbour numbers that no tile holds, and they move beside it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class backgrtiles : MonoBehaviour {

    public int num;
    public cam main;
    public backgrtiles[] tiles;
    public List<backgrtiles> unusedtiles = new List<backgrtiles>();
    public List<int> missingtiles = new List<int>();
    /// <summary>
    /// Offsets from num to the eight neighbours' numbers, matched by index with tilenumspaces; for
    /// example, -1000 pairs with (0, -1).
    /// </summary>
    int[] tilenums = {-1001, -1000, -999
                         ,
                       -1, 1,
                         999,1000,1001

                     };

    Vector2[] tilenumspaces = {new Vector2(-1,-1),new Vector2(0,-1),new Vector2(1,-1)
                         ,
                        new Vector2(-1,0) , new Vector2(1,0),
                         new Vector2(-1,1),new Vector2(0,1),new Vector2(1,1)

                     };
    float unit = 19.763f;

    void OnBecameVisible()
    {
        unusedtiles.Clear();
        missingtiles.Clear();
        print("yes");
        bool exists = false;
        for (int i = 0; i < tiles.Length; i++)
        {
            exists = false;
            for (int j = 0; j < tilenums.Length; j++)
            {
                if (tiles[i].num == (num + tilenums[j]))
                {
                    exists = true;
                    break;
                }

            }
            if (!exists)
            {
                unusedtiles.Add(tiles[i]);
            }
        }
        for (int i = 0; i < tilenums.Length; i++)
        {
            exists = false;
            for (int j = 0; j < tiles.Length; j++)
            {
                if (tiles[j].num == (num + tilenums[i]))
                {
                    exists = true;
                    break;
                }

            }
            if (!exists)
            {
                missingtiles.Add(num + tilenums[i]);
            }
        }

        // Unused tiles and missing numbers are paired by index: for num 5005 at local (x, y) with
        // 4006 missing, an unused tile gets num 4006 and moves to (x + unit, y - unit) at depth
        // 10.
        for (int i = 0; i < unusedtiles.Count; i++)
        {


            unusedtiles[i].num = missingtiles[i];
            for (int j = 0; j < tilenums.Length; j++)
            {
                if (missingtiles[i] == tilenums[j] + num)
                {
                    unusedtiles[i].transform.localPosition = new Vector3(tilenumspaces[j].x * unit + transform.localPosition.x, tilenumspaces[j].y * unit + transform.localPosition.y, 10);
                    break;
                }

            }
        }
    }


}
