/*
 * On enable, shows the attempt number, score and word count of savedata's current record.
 */
using UnityEngine;
using UnityEngine.UI;
public class stats : MonoBehaviour {


    public Text trytext;
    public Text scoretext;
    public Text wordtext;
    void OnEnable()
    {
        trytext.text = "" + savedata.ins.attemptnumber;
        scoretext.text = "" + savedata.ins.singlesave.scoretotal;
        wordtext.text = "" + savedata.ins.singlesave.wordtotal;
    }
    }
