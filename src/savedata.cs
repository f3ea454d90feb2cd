/*
 * Keeps per-attempt game statistics in PlayerPrefs and holds at most the ten newest attempts.
 * Awake loads those records into listsave. During play, resetstats starts a fresh record,
 * addlength and savetime collect word data, and save finishes the record, writes it and drops the
 * oldest one. After each load or save, createlist copies the list into parallel arrays for
 * display, and other scripts reach the shared instance through ins.
 */
using System.Collections.Generic;
using UnityEngine;
public class savedata : MonoBehaviour {

    private static savedata _ins; // stores the instance of this script


    void Awake()
    {
        if (_ins == null)
        {
            _ins = this;
        }

        attemptnumber = PlayerPrefs.GetInt("lastattempt");
        // Loads attempts from minimum up to attemptnumber, so at most the newest ten: with
        // lastattempt 15 that is attempts 6 to 15. With no saved attempt, the clamp gives 1 and
        // the loop does not run.
        int minimum = Mathf.Clamp(attemptnumber - 9, 1, attemptnumber);
        for (int i = minimum; i < attemptnumber + 1; i++)
        {
            string loading = PlayerPrefs.GetString("attempt" + i);
            // Fields are stored comma-separated in the order wordtotal, secondtotal,
            // secondaverage, scoretotal, scoreaverage, with a point for decimals whatever the
            // device's language; save must write the same order.
            string[] loadingsplit = loading.Split(","[0]);
            singlesave = new savingdata();
            singlesave.attemptnum = i;
            singlesave.wordtotal = int.Parse(loadingsplit[0]);
            singlesave.secondtotal = float.Parse(loadingsplit[1], System.Globalization.CultureInfo.InvariantCulture);
            singlesave.secondaverage = float.Parse(loadingsplit[2], System.Globalization.CultureInfo.InvariantCulture);
            singlesave.scoretotal = int.Parse(loadingsplit[3]);
            singlesave.scoreaverage = int.Parse(loadingsplit[4]);
            listsave.Add(singlesave);
        }
        createlist();
    }
    public static savedata ins //  Public instance of this class.
    {
        get
        {
            // Falls back to a scene search when ins is read before any Awake has set it.
            if (_ins == null)
            {
                _ins = FindObjectOfType<savedata>();
            }
            return _ins;
        }
    }
    public float[] wordlength = new float[5];
    public int[] wordnumbers = new int[5];
    public int[] attemptnum;
    public float[] wordtotal;
    public float[] secondtotal;
    public float[] secondaverage;
    public float[] scoretotal;
    public float[] scoreaverage;
    public int attemptnumber;
    public void addlength(string val)
    {
        // Words of 4 to 8 characters count into slots 0 to 4; any other length falls outside the
        // array.
        wordlength[val.Length - 4]++;

    }

    public void savetime(float val)
    {
        secondholder.Add(val);

    }
    /// <summary>
    /// Must run before a new attempt's times are collected, because save adds secondholder onto the
    /// current secondtotal rather than replacing it.
    /// </summary>
    public void resetstats()
    {
        singlesave = new savingdata();
        singlesave.wordtotal = 0;
        singlesave.secondtotal = 0;
        singlesave.secondaverage = 0;
        singlesave.scoretotal = 0;
        singlesave.scoreaverage = 0;
        wordlength = new float[5];
        secondholder.Clear();
    }
    public List<savingdata> listsave;
    public void save()
    {
        // The counter is raised before the record is keyed, so after attempt 15 the new record
        // becomes attempt 16 under the key attempt16.
        attemptnumber++;
        PlayerPrefs.SetInt("lastattempt", attemptnumber);
        singlesave.attemptnum = attemptnumber;
        singlesave.scoretotal = gameplay.ins.score;
        if (PlayerPrefs.GetInt("highestscore") < gameplay.ins.score)
        {

            PlayerPrefs.SetInt("highestscore", gameplay.ins.score);
        }
		if (gameplay.ins.score==0)
		{
			gamecenter.ins.registerachievement(0);
		}	

		gamecenter.ins.registerleaderboard (0,gameplay.ins.score);

        // Three entries of allwords are left out of the word count.
        singlesave.wordtotal = gameplay.ins.allwords.Count - 3;
        // Score per three words, e.g. score 60 with 12 words gives 60 / 4 = 15; no words gives 0.
        singlesave.scoreaverage = (int)(singlesave.scoretotal / Mathf.Max(singlesave.wordtotal / 3f, 1));
        for (int i = 0; i < secondholder.Count; i++)
        {
            singlesave.secondtotal += secondholder[i];
        }
        singlesave.secondaverage = singlesave.secondtotal / secondholder.Count;
        // Rounds to two decimals: 3.14159 becomes 314.159, rounds to 314 and ends as 3.14.
        singlesave.secondaverage = Mathf.Round(singlesave.secondaverage * 100) / 100;
        singlesave.secondtotal = Mathf.Round(singlesave.secondtotal * 100) / 100;
        listsave.Add(singlesave);
        // Keeps ten records: saving attempt 11 removes the first list entry and the key of attempt
        // 1.
        if (attemptnumber > 10)
        {
            listsave.RemoveAt(0);
            PlayerPrefs.DeleteKey("attempt" + (attemptnumber - 10));

        }

        // Written under the same attempt key that Awake reads back.
        PlayerPrefs.SetString("attempt" + attemptnumber, "" + singlesave.wordtotal + "," + singlesave.secondtotal.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + singlesave.secondaverage.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + singlesave.scoretotal + "," + singlesave.scoreaverage);

        createlist();
    }

    /// <summary>
    /// Copies the newest records, at most ten, into the display arrays in the same oldest-to-newest
    /// order, filling from the end; with 12 records the arrays hold list entries 2 to 11.
    /// </summary>
    private void createlist()
    {

        attemptnum = new int[Mathf.Clamp(listsave.Count, 0, 10)];
        wordtotal = new float[Mathf.Clamp(listsave.Count, 0, 10)];
        secondtotal = new float[Mathf.Clamp(listsave.Count, 0, 10)];
        secondaverage = new float[Mathf.Clamp(listsave.Count, 0, 10)];
        scoretotal = new float[Mathf.Clamp(listsave.Count, 0, 10)];
        scoreaverage = new float[Mathf.Clamp(listsave.Count, 0, 10)];
        for (int i = 1; i < attemptnum.Length + 1; i++)
        {
            attemptnum[attemptnum.Length - i] = listsave[listsave.Count - i].attemptnum;
            wordtotal[wordtotal.Length - i] = listsave[listsave.Count - i].wordtotal;
            secondtotal[secondtotal.Length - i] = listsave[listsave.Count - i].secondtotal;
            secondaverage[secondaverage.Length - i] = listsave[listsave.Count - i].secondaverage;
            scoretotal[scoretotal.Length - i] = listsave[listsave.Count - i].scoretotal;
            scoreaverage[scoreaverage.Length - i] = listsave[listsave.Count - i].scoreaverage;
        }
    }
    /// <summary>
    /// Record of the attempt in progress, which stats displays.
    /// </summary>
    public savingdata singlesave;
    /// <summary>
    /// Per-word times of the current attempt, which save sums and averages.
    /// </summary>
    public List<float> secondholder;
    [System.Serializable]
    public class savingdata
    {
        public int attemptnum;
        public float wordtotal;
        public float secondtotal;
        public float secondaverage;
        public float scoretotal;
        public float scoreaverage;

    }
}
