/*
 * Tests the game's rules through the `game` harness and a stepped `Engine`. Each fact first calls
 * `game.start` (with `keep: true` it keeps the saved prefs), then drives time, taps or swipes. It
 * then checks shared singletons such as `timer.ins`, `savedata.ins`, `lang.ins` and
 * `gameplay.ins`, and the text lines collected in `Engine.log`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>The rules, branches and error paths that the player's actions rest on.</summary>
public class rules
{
    [Fact]
    public void timer_cuts_a_tenth_each_turn_down_to_1_3_and_a_timeout_fails_the_turn()
    {
        game.start();
        var times = new List<float>();
        // Forty turns are enough to reach the floor and stay on it: 5 minus 37 steps of 0.1 gives
        // 1.3 at index 37.
        for (int i = 0; i < 40; i++)
        {
            timer.ins.starttime();
            times.Add(timer.ins.timing);
            timer.ins.stoptime();
        }
        // Values are rounded to three places because repeated float subtraction drifts slightly
        // off 4.9 and 4.8.
        Assert.Equal(new[] { 5f, 4.9f, 4.8f }, times.Take(3).Select(t => (float)Math.Round(t, 3)));
        Assert.Equal(1.3f, times.Min(), 3);
        Assert.Equal(1.3f, times.Last(), 3);

        game.start();
        game.play();
        // 5.2 seconds is past the first 5-second turn, so the display shows 00:00. The next run
        // lets the timeout end the turn, which should leave menu 2 recorded and one attempt
        // counted.
        game.run(5.2f);
        Assert.Equal("00:00", timer.ins.timertext.text);
        game.run(5);
        Assert.Equal(2, menus.ins.oldmenu);
        Assert.Equal(1, savedata.ins.attemptnumber);
    }

    [Fact]
    public void an_interstitial_is_asked_for_every_third_time()
    {
        game.start();
        // Seven calls giving two requests means the third and sixth calls ask for an ad.
        for (int i = 0; i < 7; i++) banner.ins.showinster();
        Assert.Equal(2, Engine.log.Count(l => l == "ad: interstitial requested"));
        Assert.Equal(2, Engine.log.Count(l => l == "ad: blank interstitial shows"));
    }

    [Fact]
    public void the_system_language_is_used_on_the_first_launch_only()
    {
        game.start(language: SystemLanguage.German);
        Assert.Equal(wordset.ge, lang.ins.curwords);
        // With `keep` the stored German choice (index 5) wins over the new system language. A
        // fresh start with an unknown language falls back to index 0.
        game.start(keep: true, language: SystemLanguage.French);
        Assert.Equal(5, lang.ins.language);
        game.start(language: SystemLanguage.Unknown);
        Assert.Equal(0, lang.ins.language);
        game.start(language: SystemLanguage.Turkish);
        Assert.Equal(wordset.tu, lang.ins.curwords);
    }

    [Fact]
    public void charts_scale_bars_to_the_rounded_up_maximum_in_fifths()
    {
        game.start();
        game.attempts(1, 2);
        game.press(ConsoleKey.S, 6);
        var chart = menus.ins.menuelements[3].GetComponentsInChildren<barchart>()[2];
        var values = savedata.ins.secondaverage;
        // For example, if the largest average is 3.2, top is 4. The labels are then 0.8, 1.6, 2.4,
        // 3.2 and 4, and a value of 2 gets a bar 200 / 4 * 2 = 100 high.
        var top = Mathf.CeilToInt(values.Max());
        Assert.Equal(Enumerable.Range(1, 5).Select(i => "" + top / 5f * i), chart.verticalline.GetComponentsInChildren<Text>().Select(t => t.text));
        // Bars are the RectTransforms under `diamondplace` that are neither text labels nor the
        // container itself.
        var bars = chart.diamondplace.GetComponentsInChildren<RectTransform>().Where(r => r.GetComponent<Text>() == null && r != chart.diamondplace).ToArray();
        Assert.Equal(values.Select(v => 200f / top * v), bars.Select(b => b.sizeDelta.y), new Close());
        Assert.Equal(values.Select(v => "" + Mathf.Round(v * 10) / 10), chart.diamondplace.GetComponentsInChildren<Text>().Select(t => t.text));
    }

    /// <summary>
    /// Treats floats within 0.01 as equal. The constant hash stops close values from being told
    /// apart by their hash.
    /// </summary>
    class Close : IEqualityComparer<float>
    {
        public bool Equals(float a, float b) { return Math.Abs(a - b) < 0.01f; }
        public int GetHashCode(float f) { return 0; }
    }

    [Fact]
    public void the_eleventh_attempt_drops_the_first_and_a_new_launch_loads_the_last_ten()
    {
        game.start();
        // With eleven attempts, the key for the first is removed and the in-memory list holds ten.
        // A reload then sees attempts 2 to 11.
        game.attempts(new int[11]);
        Assert.False(PlayerPrefs.HasKey("attempt1"));
        Assert.True(PlayerPrefs.HasKey("attempt11"));
        Assert.Equal(10, savedata.ins.listsave.Count);
        game.start(keep: true);
        Assert.Equal(Enumerable.Range(2, 10), savedata.ins.attemptnum);
        Assert.Equal(11, savedata.ins.attemptnumber);
    }

    [Fact]
    public void a_swipe_on_a_phone_gives_one_answer_along_the_axis_it_mostly_goes()
    {
        // Presses at (500, 500), steps once, moves by the offset, steps again, then releases.
        void swipe(float x, float y)
        {
            Input.mousePosition = new Vector3(500, 500, 0);
            Input.mousedown = Input.mouseheld = true;
            Engine.step();
            Input.mousePosition = new Vector3(500 + x, 500 + y, 0);
            Engine.step();
            Input.mouseheld = false;
        }
        game.start(2);
        game.play();
        Application.isMobilePlatform = true;
        // Both swipes share the same sideways part. The downward one records no answer time, while
        // the upward one records exactly one.
        swipe(60, -200);
        Assert.Empty(savedata.ins.secondholder);
        swipe(-60, 200);
        Assert.Single(savedata.ins.secondholder);
        Assert.False(gameplay.ins.cantouch);
        Assert.NotEqual(0, gameplay.ins.correctword);
        Assert.Equal(gameplay.ins.correctword == 2, gameplay.ins.score > 0);
    }

    [Fact]
    public void the_word_list_check_logs_short_words_and_letters_that_stall()
    {
        game.start();
        // Removing every word that starts with Z leaves Z only as an ending letter, and the
        // two-letter AB triggers the short-word line.
        lang.ins.curwords = wordset.en.Where(w => w[0] != 'Z').Append("AB").ToArray();
        new GameObject("check").AddComponent<wordchecked>();
        game.run(0.1f);
        Assert.Contains("short :AB", Engine.log);
        Assert.Contains("Letter Zends without exclude 0 times", Engine.log);
    }

    [Fact]
    public void every_list_passes_the_word_list_check_and_plays_twenty_right_answers()
    {
        // A right word may end in a letter that words end with but don't start with.
        int ends = 0;
        for (int i = 0; i < 8; i++)
        {
            game.start();
            PlayerPrefs.SetInt("lang", i);
            game.start(keep: true, check: true);
            game.run(0.1f);
            // Apart from "yes" lines, the check should log only the word count.
            Assert.Equal(new[] { "" + lang.ins.curwords.Length }, Engine.log.Where(l => l != "yes"));
            game.play();
            for (int k = 0; k < 20; k++) Assert.True(game.right() > 0);
            Assert.DoesNotContain("XXXX", gameplay.ins.allwords);
            // Counts words at positions 1, 4, 7 and so on whose last letter is one of that
            // language's excluded start letters.
            ends += gameplay.ins.allwords.Where((w, k) => k % 3 == 1).Count(w => lang.ins.lng[i].excludestartletters.Contains(w.Substring(w.Length - 1)));
            Assert.True(lang.ins.curwords.Length >= 300);
        }
        Assert.True(ends > 0);
    }
}
