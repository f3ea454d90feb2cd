/*
 * Spawns missing neighbour tiles when a tile becomes visible. Each tile has a two-part grid
 * coordinate in curtilenum, and tilenums lists neighbour offsets as flat x, y pairs. For every
 * pair with no tagged tile at the resulting coordinate, a new copy of newobj is placed beside this
 * tile.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class tile : MonoBehaviour {

    public Transform mainparent;
    public GameObject newobj;
    public int[] curtilenum = new int[2];
    public int[] tilenums = { -1, -1 }; float unit = 19.763f;

    void OnBecameVisible()
    {

        GameObject[] tiles = GameObject.FindGameObjectsWithTag("tile");
        List<int> missingtiles = new List<int>();
        for (int i = 0; i < tilenums.Length; i += 2)
        {
            bool exist = false;
            for (int j = 0; j < tiles.Length; j++)
            {
                tile curtile = tiles[j].GetComponent<tile>();
                if (curtile.curtilenum[0] == curtilenum[0] + tilenums[i] && curtile.curtilenum[1] == curtilenum[1] + tilenums[i + 1])
                {

                    exist = true;
                    break;
                }

            }
            if (!exist)
            {
                missingtiles.Add(tilenums[i]);
                missingtiles.Add(tilenums[i + 1]);
            }

        }
        for (int i = 0; i < missingtiles.Count; i += 2)
        {
            GameObject el = Instantiate(newobj, new Vector3(1000, 1000, 1000), Quaternion.identity);

            // The copy stays inactive while it is parented, scaled, and given its coordinate and
            // position.
            el.SetActive(false);
            el.transform.SetParent(mainparent);
            el.transform.localScale = new Vector3(1.93f, 1.93f, 1.93f);
            el.GetComponent<tile>().curtilenum = new int[] { curtilenum[0] + missingtiles[i], curtilenum[1] + missingtiles[i + 1] };
            el.transform.localPosition = new Vector3(transform.localPosition.x + missingtiles[i] * unit, transform.localPosition.y + missingtiles[i + 1] * unit, 10);
            el.SetActive(true);

        }

    }

}
