/*
 * Each fact rebuilds the game through game.start, drives it only with simulated frames and keys
 * (game.run, game.press and the attempt helpers), then checks the singletons' ins fields, tagged
 * scene objects, PlayerPrefs and the lines gathered in Engine.log. Times given to run are
 * simulated seconds, stepped at Time.deltaTime per frame, and each press adds one frame before
 * them. All of this lives in static state, from Engine's object list and log to the prefs file and
 * the current culture, so the assembly turns off parallel tests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>One test for each thing a player can do, played through the start's scene and keys.</summary>
public class jobs
{
    /// <summary>
    /// Finds a Text by its GameObject's name among the children of menu element menu; First throws
    /// when there is none, and inactive children are skipped, so the menu must be showing.
    /// </summary>
    static Text label(int menu, string name)
    {
        return menus.ins.menuelements[menu].GetComponentsInChildren<Text>().First(t => t.gameObject.name == name);
    }

    /// <summary>
    /// Queried afresh on each use, and only active objects carry over, so the count at the help
    /// test is of hints currently shown.
    /// </summary>
    static GameObject[] hints => GameObject.FindGameObjectsWithTag("warning");

    [Fact]
    public void launch_opens_the_main_menu_in_the_saved_language_with_hints_and_a_changing_background()
    {
        // The first start leaves an empty prefs file, SetInt writes lang 5 to it at once, and the
        // second start keeps and reloads it, so the scene is built with that saved language, which
        // the test expects to be wordset.ge.
        game.start();
        PlayerPrefs.SetInt("lang", 5);
        game.start(keep: true);
        // Read before any frame has run, so the later comparison shows the colour changes within
        // the first 3.4 seconds.
        var background = Object.FindObjectOfType<Camera>().backgroundColor;
        game.run(0.9f);
        Assert.False(menus.ins.menuelements[0].gameObject.activeSelf);
        game.run(2.5f);
        Assert.Equal(0, menus.ins.oldmenu);
        Assert.Equal(wordset.ge, lang.ins.curwords);
        Assert.NotEqual(background, Object.FindObjectOfType<Camera>().backgroundColor);
        // game.start always sets LinuxPlayer and a non-mobile platform, and with those the main
        // menu must have no achievements button.
        Assert.DoesNotContain(menus.ins.menuelements[0].GetComponentsInChildren<Button>(), b => b.gameObject.name == "achievements");
        Assert.All(hints, h => Assert.True(h.GetComponent<Text>().color.a > 0.5f));
        // Going to statistics and back must leave every image of the main menu pure white with
        // full alpha.
        game.press(ConsoleKey.S, 4);
        game.press(ConsoleKey.M, 4);
        Assert.All(menus.ins.menuelements[0].images, i => Assert.Equal(new Color(1, 1, 1), i.color));
    }

    [Fact]
    public void play_counts_down_and_shows_three_words_one_with_an_extra_letter()
    {
        game.start();
        game.run(3);
        // Three seconds of menu, then Enter and 0.1 s; the countdown must read 3.
        game.press(ConsoleKey.Enter, 0.1f);
        Assert.Equal("3", gameplay.ins.countertext.text);
        // About six seconds after Enter the first attempt is showing, the timer is set to 5 s and
        // has already started to fall.
        game.run(5.9f);
        Assert.Equal("1", Object.FindObjectOfType<showtry>().txt.text);
        Assert.Equal(5f, timer.ins.timing, 3);
        Assert.True(timer.ins.curtime < 5f);
        var words = game.words();
        // The correct word must become a listed word when one inner letter is removed (k runs from
        // 1 to Length - 2, so 1 to 3 for five letters, never the first or last); the other two
        // must be listed as shown.
        for (int i = 0; i < 3; i++)
        {
            var w = words[i];
            if (i == gameplay.ins.correctword)
                Assert.Contains(Enumerable.Range(1, w.Length - 2), k => lang.ins.curwords.Contains(w.Remove(k, 1)));
            else
                Assert.Contains(w, lang.ins.curwords);
        }
        Assert.True(letterprocess.ins.hand.GetComponent<Image>().enabled);
        Assert.All(letterprocess.ins.helpboxes, b => Assert.True(b.gameObject.activeSelf));
        // At 24 frames a second the vertical word is still being laid after 0.4 s; seed 6 makes the right word wrong.
        game.start(6);
        Application.targetFrameRate = 24;
        game.play();
        // Every tile marked wrong must lie in one row once y is rounded to whole units.
        var wrong = GameObject.FindGameObjectsWithTag("letters").Where(t => t.GetComponent<letter>().wrong);
        Assert.Single(wrong.Select(t => Mathf.RoundToInt(t.transform.position.y)).Distinct());
    }

    [Fact]
    public void right_answer_scores_and_grows_the_next_puzzle_from_the_kept_letter()
    {
        game.start();
        game.play();
        // Read before answering: the letters of the words used so far and the letter the next
        // puzzle will grow from.
        var lengths = gameplay.ins.usedwords.Sum(w => w.Length);
        var kept = gameplay.ins.lastletterobj;
        // One frame only, so curtime below is the timer at the moment of answering; with 12
        // letters and 4.2 s left the expected score is 12 + RoundToInt(12.6) = 25.
        game.press(game.arrow(gameplay.ins.correctword));
        Assert.Equal(lengths + Mathf.RoundToInt(timer.ins.curtime * 3), gameplay.ins.score);
        game.run(1.5f);
        Assert.Equal("" + gameplay.ins.score, gameplay.ins.scoretext.text);
        Assert.Equal("3", gameplay.ins.wordcounttext.text);
        // The next puzzle starts at the kept letter's height, and since the vertical word is read
        // top to bottom that letter ends it.
        Assert.Equal(kept.transform.position.y, gameplay.ins.startpl.y, 3);
        Assert.EndsWith(kept.curletter.text, game.words()[2]);
        // The camera must sit five units above the new start, to two decimals.
        Assert.Equal(gameplay.ins.startpl.y + 5, Object.FindObjectOfType<cam>().transform.position.y, 2);
    }

    [Fact]
    public void wrong_answer_colours_the_words_saves_the_attempt_and_opens_the_results()
    {
        game.start();
        game.play();
        // (correct + 1) % 3 is never the correct index, so this is always a wrong answer; for
        // correct 2 it gives 0, the right arrow.
        game.press(game.arrow((gameplay.ins.correctword + 1) % 3), 2);
        var tiles = GameObject.FindGameObjectsWithTag("letters");
        Assert.Contains(tiles, t => t.GetComponent<letter>().wrong);
        // Tiles of the wrong word turn orange and all others red; Color equality in the stub
        // allows a tiny difference.
        Assert.All(tiles, t => Assert.Equal(t.GetComponent<letter>().wrong ? new Color(1f, 0.5f, 0f) : new Color(1f, 0f, 0f), t.GetComponent<SpriteRenderer>().color));
        Assert.Equal(1, PlayerPrefs.GetInt("lastattempt"));
        // The first saved attempt starts with its score, 0 after no right answers.
        Assert.StartsWith("0,", PlayerPrefs.GetString("attempt1"));
        // Six seconds after answering the results menu (2) is showing and the tiles are gone.
        game.run(4);
        Assert.Equal(2, menus.ins.oldmenu);
        Assert.Empty(GameObject.FindGameObjectsWithTag("letters"));
    }

    [Fact]
    public void escape_stops_the_round_and_goes_back_to_the_main_menu()
    {
        game.start();
        game.play();
        game.press(ConsoleKey.Escape, 3);
        Assert.Empty(GameObject.FindGameObjectsWithTag("letters"));
        Assert.False(timer.ins.circle.enabled);
        Assert.Equal(0, menus.ins.oldmenu);
        // GetInt gives 0 for a missing key too, so this only shows no attempt was counted.
        Assert.Equal(0, PlayerPrefs.GetInt("lastattempt"));
    }

    [Fact]
    public void results_show_the_attempt_the_score_bar_and_the_rank_among_three()
    {
        game.start();
        // Three attempts with 2, 0 and 1 right answers; index 2 below is the last one, whose
        // results are shown.
        game.attempts(2, 0, 1);
        game.run(5);
        var scores = savedata.ins.listsave.Select(a => a.scoretotal).ToList();
        Assert.Equal(3, scores.Distinct().Count());
        var results = menus.ins.menuelements[2];
        var st = results.GetComponentInChildren<stats>();
        Assert.Equal(new[] { "3", "" + scores[2], "3" }, new[] { st.trytext.text, st.scoretext.text, st.wordtext.text });
        var sb = results.GetComponentInChildren<scorebar>();
        Assert.Equal("" + scores.Max(), sb.highestscoretext.text);
        Assert.Equal(scores[2] / scores.Max() * 300, sb.line.anchoredPosition.y, 2);
        var rb = results.GetComponentInChildren<rankbar>();
        Assert.Equal("3", rb.highestscoretext.text);
        // Rank is one more than the number of higher scores: for scores 40, 0 and 15 the last
        // attempt ranks 2.
        Assert.Equal("" + (1 + scores.Count(s => s > scores[2])), rb.curranktext.text);
    }

    [Fact]
    public void statistics_draw_six_charts_of_the_attempts_and_the_last_word_lengths()
    {
        game.start();
        // Two attempts, the second with no right answers, then S opens statistics.
        game.attempts(1, 0);
        game.press(ConsoleKey.S, 5);
        var charts = menus.ins.menuelements[3].GetComponentsInChildren<barchart>();
        // Six charts, in child order, numbered 0 to 5.
        Assert.Equal(Enumerable.Range(0, 6), charts.Select(c => c.savechart));
        string[] texts(Transform t) => t.GetComponentsInChildren<Text>().Select(x => x.text).ToArray();
        Assert.Equal(new[] { "3", "0" }, texts(charts[0].diamondplace));
        Assert.Equal(new[] { "1", "Cur\n2" }, texts(charts[0].horizontalline));
        Assert.Equal(new[] { "" + savedata.ins.scoretotal[0], "0" }, texts(charts[3].diamondplace));
        Assert.Equal(new[] { "4", "5", "6", "7", "8" }, texts(charts[5].horizontalline));
        Assert.Equal(5, texts(charts[5].diamondplace).Length);
        // Bars are the chart's RectTransforms that carry no Text and are not the container itself;
        // all must have zero height.
        var bars = charts[5].diamondplace.GetComponentsInChildren<RectTransform>().Where(r => r.GetComponent<Text>() == null && r != charts[5].diamondplace);
        Assert.All(bars, b => Assert.Equal(0f, b.sizeDelta.y));
    }

    [Fact]
    public void history_is_there_after_quitting_and_starting_again_in_a_comma_decimal_language()
    {
        var culture = CultureInfo.CurrentCulture;
        // A clone of the invariant culture with a comma decimal separator, restored in finally
        // because the culture is shared with the later facts.
        CultureInfo.CurrentCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator = ",";
        try
        {
            game.start();
            game.attempts(1, 0);
            var scores = savedata.ins.scoretotal;
            var seconds = savedata.ins.secondtotal.Concat(savedata.ins.secondaverage).ToArray();
            var best = PlayerPrefs.GetInt("highestscore");
            // Restarting with keep reloads the same prefs file, so all history must come back
            // unchanged.
            game.start(keep: true);
            Assert.Equal(new[] { 1, 2 }, savedata.ins.attemptnum);
            Assert.Equal(scores, savedata.ins.scoretotal);
            Assert.Equal(seconds, savedata.ins.secondtotal.Concat(savedata.ins.secondaverage));
            // At least one stored time must have a fraction, so the check really covers a decimal
            // number written and read under the comma culture.
            Assert.Contains(seconds, s => s != Mathf.Round(s));
            Assert.Equal(best, PlayerPrefs.GetInt("highestscore"));
            Assert.True(best > 0);
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    [Fact]
    public void language_change_switches_words_and_texts_and_is_kept()
    {
        game.start();
        game.run(3);
        // L on the main menu switches to Spanish and relabels the menu.
        game.press(ConsoleKey.L, 4);
        Assert.Equal(wordset.sp, lang.ins.curwords);
        Assert.Equal("JUGAR", label(0, "play label").text);
        game.start(keep: true);
        game.play();
        // A word other than the correct one is checked, since the correct one carries an extra
        // letter and need not be in the list.
        Assert.Contains(game.words()[(gameplay.ins.correctword + 1) % 3], wordset.sp);
    }

    [Fact]
    public void help_shows_every_hint_for_five_seconds()
    {
        game.start();
        // Ten seconds after launch the hints have faded out.
        game.run(10);
        Assert.All(hints, h => Assert.True(h.GetComponent<Text>().color.a < 0.05f));
        // H brings back the two hints for five seconds.
        game.press(ConsoleKey.H, 1);
        Assert.Equal(2, hints.Length);
        Assert.All(hints, h => Assert.True(h.GetComponent<Text>().color.a > 0.5f));
        game.run(5);
        Assert.All(hints, h => Assert.True(h.GetComponent<Text>().color.a < 0.05f));
    }

    [Fact]
    public void rate_prompt_shakes_every_fifth_time_until_rated()
    {
        game.start();
        game.run(3);
        // The launch visit and four returns give five arrivals at the main menu, and exactly one
        // shake must be logged; Engine.log is only cleared by a new start.
        for (int i = 0; i < 4; i++)
        {
            game.press(ConsoleKey.S, 4);
            game.press(ConsoleKey.M, 6);
        }
        Assert.Single(Engine.log, "sound shake");
        // R opens the store page, logged by the stub's OpenURL.
        game.press(ConsoleKey.R);
        Assert.Contains(Engine.log, l => l.StartsWith("open market://details?id="));
        // Five more round trips after rating must add no shake.
        for (int i = 0; i < 5; i++)
        {
            game.press(ConsoleKey.S, 4);
            game.press(ConsoleKey.M, 4);
        }
        Assert.Single(Engine.log, "sound shake");
    }

    [Fact]
    public void scores_and_the_zero_achievement_go_to_the_services_which_show_them()
    {
        game.start();
        game.play();
        // One attempt with no right answers, so a score of 0 and the zero achievement are sent.
        game.wrong();
        Assert.True(Prime31.PlayGameServices.signedin);
        Assert.Equal(new[] { "gamecenter.zero" }, Prime31.PlayGameServices.achievements);
        Assert.Equal(new long[] { 0 }, Prime31.PlayGameServices.scores["gamecenter.score"]);
        game.press(ConsoleKey.M, 4);
        // A and B on the main menu show achievements and leaderboards, which the service stub
        // logs.
        game.press(ConsoleKey.A);
        game.press(ConsoleKey.B);
        Assert.Contains("achievements: gamecenter.zero", Engine.log);
        Assert.Contains("leaderboards: gamecenter.score 0", Engine.log);
    }

    [Fact]
    public void sounds_play_for_clicks_countdown_ticking_success_and_failure()
    {
        game.start();
        game.attempts(1);
        var expected = new[] { "sound click 0.75", "sound countdown 1", "sound tick", "sound success 0.5", "sound tick stops", "sound failure 0.5" };
        // Distinct keeps first occurrences, so each sound must appear and their first appearances
        // must come in this order.
        Assert.Equal(expected, Engine.log.Where(expected.Contains).Distinct());
    }

    [Fact]
    public void background_tiles_are_laid_around_the_moving_camera()
    {
        game.start();
        var cmr = Object.FindObjectOfType<cam>();
        // Local heights of the camera's tiles before play, to show they are moved later.
        var laid = cmr.tiles.Select(t => t.localPosition.y).ToArray();
        game.play();
        // Twelve right answers carry the camera far up the chain.
        for (int i = 0; i < 12; i++) game.right();
        var eye = cmr.transform.position;
        Assert.NotEqual(laid, cmr.tiles.Select(t => t.localPosition.y));
        // At least one tile must stay within 10 units of the camera on both axes, and tagged tiles
        // must stay near it and number more than nine.
        Assert.Contains(cmr.tiles, t => Math.Abs(t.position.x - eye.x) < 10 && Math.Abs(t.position.y - eye.y) < 10);
        Assert.Contains(GameObject.FindGameObjectsWithTag("tile"), t => Math.Abs(t.transform.position.y - eye.y) < 10);
        Assert.True(GameObject.FindGameObjectsWithTag("tile").Length > 9);
    }

    [Fact]
    public void word_list_check_logs_the_count_of_the_current_list()
    {
        // check passes to scene.build; after the first frames the log must hold, apart from "yes"
        // lines, only the size of the English list.
        game.start(check: true);
        game.run(0.1f);
        Assert.Equal(new[] { "" + wordset.en.Length }, Engine.log.Where(l => l != "yes"));
    }

    [Fact]
    public void objects_go_on_their_first_frame_or_when_disabled()
    {
        game.start();
        // The placeholder exists once built and is gone after the first frames, as destroys take
        // effect at the end of a frame.
        Assert.Contains(Engine.objects, g => g.name == "placeholder");
        game.run(0.1f);
        Assert.DoesNotContain(Engine.objects, g => g.name == "placeholder");
        game.run(3);
        Assert.Contains(Engine.objects, g => g.name == "welcome");
        game.press(ConsoleKey.S, 4);
        Assert.DoesNotContain(Engine.objects, g => g.name == "welcome");
        // Instantiate names copies with "(Clone)"; the statistics bars exist only while that menu
        // is open.
        Assert.Contains(Engine.objects, g => g.name == "bar(Clone)");
        game.press(ConsoleKey.M, 4);
        Assert.DoesNotContain(Engine.objects, g => g.name == "bar(Clone)");
    }
}
