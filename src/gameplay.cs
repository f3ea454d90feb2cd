/*
 * Drives each round of a word-choice game. While cantouch is set, Update reads arrow keys on
 * desktop or a swipe on mobile and maps right, left and up to answers 0, 1 and 2. Each answer is
 * compared with correctword and passed to success. success locks input and stops the timer. It
 * then either scores and builds the next word from lastletter, or runs processfailure, which
 * recolours the letters, waits and switches menu. startgame runs restart and a countdown before
 * letterprocess creates the first word; stopgame cancels a round that is waiting for an answer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class gameplay : MonoBehaviour
{
    /// <summary>
    /// Backs ins, which searches the scene for the object if ins is read before Awake has set this
    /// field.
    /// </summary>
    static gameplay _ins;
    public Vector2 startpl;
    /// <summary>
    /// Direction of the right answer: 0 is right, 1 is left, 2 is up.
    /// </summary>
    [HideInInspector]
    public int correctword;
    /// <summary>
    /// Input gate: Update ignores all input while this is false; success and stopgame clear it.
    /// </summary>
    [HideInInspector]
    public bool cantouch;
    [HideInInspector]
    public string lastletter;
    [HideInInspector]
    public letter lastletterobj;
    /// <summary>
    /// Screen position where the current touch began; swipes are measured from here.
    /// </summary>
    public Vector2 startswipe;
    public bool movementstarted;
    public int score, wordcount;
    public Text scoretext, wordcounttext, countertext;
    /// <summary>
    /// Minimum swipe distance, in screen pixels, along the dominant axis.
    /// </summary>
    public int sensitivity = 50;
    /// <summary>
    /// Display values tweened toward score and the word count so that the counters roll up.
    /// </summary>
    int tempscore;
    int tempwords;
    public Image effect;
    public cam cmr;
    public static gameplay ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = FindObjectOfType<gameplay>();
            }
            return _ins;
        }
    }
    private void Awake()
    {
        if (_ins == null)
        {
            _ins = this;
        }
        Application.targetFrameRate = 60;
    }
    public List<string> usedwords = new List<string>();
    public List<string> allwords = new List<string>();
    private void Update()
    {
        if (cantouch)
        {
            if (!Application.isMobilePlatform)
            {
                checkkeys();
            }
            else
            {
                // A press sets movementstarted and records its position; on each later frame the
                // button is held, the offset is tested until a swipe passes the threshold.
                if (Input.GetMouseButtonDown(0))
                {
                    movementstarted = true;
                    startswipe = Input.mousePosition;
                }
                if (movementstarted && Input.GetMouseButton(0))
                {
                    checkdistance(Input.mousePosition);
                }
            }
        }
    }
    void checkkeys()
    {
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (correctword == 0)
            {
                success(true);
            }
            else
            {
                success(false);
            }
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (correctword == 1)
            {
                success(true);
            }
            else
            {
                success(false);
            }
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (correctword == 2)
            {
                success(true);
            }
            else
            {
                success(false);
            }
        }
    }
    void checkdistance(Vector2 distance)
    {
        var currentswipe = distance - startswipe;
        // A swipe must pass the sensitivity in pixels and dominate the other axis; the first check
        // that passes answers, so one swipe gives one answer.
        if(currentswipe.x > sensitivity && currentswipe.x > Mathf.Abs(currentswipe.y))
        {
            if (correctword == 0)
            {
                success(true);
            }
            else
            {
                success(false);
            }
        }
        else if (currentswipe.x < -sensitivity && currentswipe.x < -Mathf.Abs(currentswipe.y))
        {
            if (correctword == 1)
            {
                success(true);
            }
            else
            {
                success(false);
            }
        }
        else if (currentswipe.y > sensitivity && currentswipe.y > currentswipe.x)
        {
            if (correctword == 2)
            {
                success(true);
            }
            else
            {
                success(false);
            }
        }
    }
    public void success(bool result)
    {
        // Input is locked first so the same swipe or key cannot answer twice.
        cantouch = false;
        movementstarted = false;
        // The value timing minus curtime is saved before the timer is stopped.
        savedata.ins.savetime(timer.ins.timing - timer.ins.curtime);
        timer.ins.stoptime();
        if (result)
        {
            processsuccess();
        }
        else
        {
            // Started by name so that stopgame can stop it with StopCoroutine("processfailure").
            StartCoroutine("processfailure");
        }
    }
    /// <summary>
    /// Failure sequence: an immediate red flash, sound, save and recolouring, then 3 s with the
    /// coloured letters shown, removal of the words, and after 1 s more the banner, a timer reset
    /// and menu 2.
    /// </summary>
    public IEnumerator processfailure()
    {
        cantouch = false;
        letterprocess.ins.hand.stop();
        letterprocess.ins.resetboxes();
        giveeffect(false);
        sound.ins.stoptick();
        movementstarted = false;
        sound.ins.play(1, 0.5f);
        savedata.ins.save();
        changecolorofwrongword();
        yield return new WaitForSeconds(3f);
        reappearwords(false);
        yield return new WaitForSeconds(1f);
        banner.ins.showinster();
        timer.ins.hidetime();
        timer.ins.resettime();
        menus.ins.switchcurmenu(2);
    }

    void changecolorofwrongword()
    {
        var temp = GameObject.FindGameObjectsWithTag("letters");
        for(int i = 0; i < temp.Length; i++)
        {
            letter curletter = temp[i].GetComponent<letter>();
            SpriteRenderer spr = temp[i].GetComponent<SpriteRenderer>();
            // Letters marked wrong turn orange and all others turn red; a letter already at its
            // target colour is not tweened again.
            if (curletter.wrong)
            {
                if (spr.color != new Color(1f, 0.5f, 0f))
                {
                    spr.DOColor(new Color(1f, 0.5f, 0f), 1.5f);
                }
            }
            else
            {
                if (spr.color != new Color(1f, 0f, 0f))
                {
                    spr.DOColor(new Color(1f, 0f, 0f), 1.5f);
                }
            }
        }
    }
    void processsuccess()
    {
        // Counts successful answers in PlayerPrefs; handmove stops showing its hint once this
        // count exceeds 7.
        PlayerPrefs.SetInt("insshow", PlayerPrefs.GetInt("insshow") + 1);
        letterprocess.ins.hand.stop();
        letterprocess.ins.resetboxes();
        giveeffect(true);
        // Records the lengths of the last three entries of allwords.
        savedata.ins.addlength(allwords[allwords.Count - 3]);
        savedata.ins.addlength(allwords[allwords.Count - 2]);
        savedata.ins.addlength(allwords[allwords.Count - 1]);
        registerlastletter();
        sound.ins.play(2, 0.5f);
        calculatescore();
        reappearwords(true);
    }
    void registerlastletter()
    {
        // Copies the entry of lastletters picked by correctword into letterprocess.
        letterprocess.ins.curlastletter = letterprocess.ins.lastletters[correctword];
    }
    void writewords()
    {
        if (allwords.Count > 30)
        {
            return;
        }
        var res = allwords[0];
        for (int i = 1; i < allwords.Count; i++)
        {
            res += "\n" + allwords[i];
        }
    }
    /// <summary>
    /// Adds the total length of every word in usedwords plus three times curtime, rounded; for used
    /// words "cat" and "house" with curtime 2.4 that is 8 + 7 = 15. The counters then roll up over
    /// 0.5 s and 1 s.
    /// </summary>
    int calculatescore()
    {
        var res = 0;
        for (int i = 0; i < usedwords.Count; i++)
        {
            res += usedwords[i].Length;
        }
        score += res;
        score += Mathf.RoundToInt(timer.ins.curtime * 3);
        DOTween.To(() => tempwords, x => tempwords = x, allwords.Count, 0.5f).OnUpdate(changewords);
        DOTween.To(() => tempscore, x => tempscore = x, score, 1f).OnUpdate(changescore);
        return res;
    }
    void changescore()
    {
        scoretext.text = "" + tempscore;
    }
    void changewords()
    {
        wordcounttext.text = "" + tempwords;
    }
    /// <summary>
    /// Resets the counters, the word list and the saved stats, and destroys every object tagged
    /// "letters".
    /// </summary>
    public void restart()
    {
        resetscore();
        resetwords();
        savedata.ins.resetstats();
        eraseletters();
    }
    public void resetscore()
    {
        wordcount = 0;
        score = 0;
        // tempscore is zeroed so that the next score tween counts up from 0.
        tempscore = 0;
        wordcounttext.text = "" + wordcount;
        scoretext.text = "" + score;
    }
    void resetwords()
    {
        allwords.Clear();
    }
    void eraseletters()
    {
        var temp = GameObject.FindGameObjectsWithTag("letters");
        for(int i = 0; i < temp.Length; i++)
        {
            Destroy(temp[i]);
        }
    }
    public void startgame()
    {
        // Ignored while menus.ins.working is set.
        if (menus.ins.working)
        {
            return;
        }
        // Started by name so that stopgame can cancel the countdown.
        StartCoroutine("startnewword");
    }
    public void stopgame()
    {
        if (menus.ins.working)
        {
            return;
        }
        // Does nothing unless input is live, so it only cancels a round that is waiting for an
        // answer.
        if(!cantouch)
        {
            return;
        }
        menus.ins.switchcurmenu(0);
        cantouch = false;
        movementstarted = false;
        timer.ins.hidetime();
        timer.ins.stoptime();
        sound.ins.stoptick();
        letterprocess.ins.hand.stop();
        letterprocess.ins.resetboxes();
        StopCoroutine("processfailure");
        StopCoroutine("startnewword");
        countertext.gameObject.SetActive(false);
        reappearwords(false);
    }
    public IEnumerator startnewword()
    {
        // Countdown: "3" shows for 2.5 s and "2" and "1" for 1 s each, then the tick sound starts
        // and the first word is built.
        restart();
        countertext.gameObject.SetActive(true);
        countertext.text = "3";
        sound.ins.play(4, 1f);
        yield return new WaitForSeconds(2.5f);
        countertext.text = "2";
        yield return new WaitForSeconds(1f);
        countertext.text = "1";
        yield return new WaitForSeconds(1f);
        sound.ins.playtick();
        countertext.gameObject.SetActive(false);
        StartCoroutine(letterprocess.ins.createnewword(choosestartletter(), true));
    }
    /// <summary>
    /// Draws random letters of the current language until one falls outside excludeendletters; if
    /// every letter is excluded, the loop never ends.
    /// </summary>
    string choosestartletter()
    {
        var excludeletters = new List<string>(lang.ins.lng[lang.ins.language].excludeendletters);
        var arr = new List<string>(lang.ins.lng[lang.ins.language].letters);
        var res = arr[Random.Range(0, arr.Count)];
        while (excludeletters.Contains(res))
        {
            res = arr[Random.Range(0, arr.Count)];
        }
        return res;
    }
    /// <summary>
    /// With val true, every letter except lastletterobj disappears and the kept letter settles. The
    /// camera then pans to 5 units above it, and the next word starts from lastletter. With val
    /// false, all letters disappear and the method returns.
    /// </summary>
    public void reappearwords(bool val)
    {
        var arr = GameObject.FindGameObjectsWithTag("letters");
        for (int i = 0; i < arr.Length; i++)
        {
            letter curletter = arr[i].GetComponent<letter>();
            if (curletter != lastletterobj || !val)
            {
                curletter.disappear();
            }
            else
            {
                curletter.settle();
            }
        }
        if (!val)
        {
            return;
        }
        if (lastletterobj)
        {
            cmr.moveit(new Vector3(lastletterobj.transform.position.x, lastletterobj.transform.position.y + 5, -10));
            startpl = new Vector2(lastletterobj.transform.position.x, lastletterobj.transform.position.y);
        }
        StartCoroutine(letterprocess.ins.createnewword(lastletter, false));
    }
    void giveeffect(bool val)
    {
        // Success flashes green at 30% opacity and failure flashes red at 50%, each fading to near
        // zero over 0.5 s.
        if (val)
        {
            effect.color = new Color(0f, 1f, 0f, 0.3f);
        }
        else
        {
            effect.color = new Color(1f, 0f, 0f, 0.5f);
        }
        effect.DOFade(0.01f, 0.5f);
    }
}
