/*
 * Runs the built scene as a real-time loop. Each pass drains pending console keys, advances the
 * engine with Engine.step, redraws the text view once 0.2 engine seconds have passed since the
 * last draw, then sleeps until the wall clock reaches Engine.now. Arrow keys are queued in
 * Input.keys for the game to read on its next frame. Other keys call the methods that the open
 * menu's buttons would call. The view reads live scene state on every draw, and menus.ins.oldmenu
 * picks which menu's texts and charts it lists.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Starts the game in the console: builds the scene, runs the frame loop in real time, maps keys to
/// what the scene's buttons call and draws a plain text view a few times a second.
/// </summary>
public static class program
{
    public static int Main(string[] args)
    {
        PlayerPrefs.path = Environment.GetEnvironmentVariable("PLAYERPREFS")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".wordchain.prefs");
        // Any argument exactly equal to check turns on the word list check.
        scene.build(args.Contains("check"));
        var clock = Stopwatch.StartNew();
        double drawn = 0;
        while (true)
        {
            while (Console.KeyAvailable)
            {
                var k = Console.ReadKey(true).Key;
                // Q ends the program with exit code 0 before key ever sees it.
                if (k == ConsoleKey.Q) return 0;
                key(k);
            }
            Engine.step();
            if (Engine.now - drawn >= 0.2)
            {
                drawn = Engine.now;
                Console.Clear();
                Console.Write(view());
            }
            // Sleeping the gap keeps engine time from running ahead of the wall clock. When steps
            // fall behind, wait is zero or less, and the loop steps again at once until it catches
            // up.
            var wait = Engine.now - clock.Elapsed.TotalSeconds;
            if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
        }
    }

    /// <summary>Feeds arrow keys to Input for the next frame, and presses the open menu's buttons for the rest.</summary>
    public static void key(ConsoleKey k)
    {
        var arrow = k == ConsoleKey.RightArrow ? KeyCode.RightArrow : k == ConsoleKey.LeftArrow ? KeyCode.LeftArrow
            : k == ConsoleKey.UpArrow ? KeyCode.UpArrow : (KeyCode?)null;
        if (arrow != null)
        {
            Input.keys.Add(arrow.Value);
            return;
        }
        // open is a menu index in the order scene.build fills menuelements: 0 main, 1 game, 2
        // results, 3 statistics. The conditions for different keys never overlap, so at most one
        // action is picked.
        var open = menus.ins.oldmenu;
        Action press = null;
        if (k == ConsoleKey.Enter && (open == 0 || open == 2)) press = () => { gameplay.ins.startgame(); menus.ins.switchcurmenu(1); };
        if (k == ConsoleKey.Escape && open == 1) press = gameplay.ins.stopgame;
        if (k == ConsoleKey.S && (open == 0 || open == 2)) press = () => menus.ins.switchcurmenu(3);
        if (k == ConsoleKey.M && (open == 2 || open == 3)) press = () => menus.ins.switchcurmenu(0);
        if (open == 0)
        {
            if (k == ConsoleKey.L) press = () => { Object.FindObjectOfType<changelanguage>().pressed((lang.ins.language + 1) % 8); menus.ins.switchcurmenu(0); };
            if (k == ConsoleKey.H) press = Object.FindObjectOfType<showhelp>().presshelp;
            if (k == ConsoleKey.R) press = Object.FindObjectOfType<rateme>().opencurratepage;
            if (k == ConsoleKey.A) press = gamecenter.ins.achs;
            if (k == ConsoleKey.B) press = gamecenter.ins.ldbs;
        }
        if (press == null) return;
        // A buttonpress's press runs before the action, as on a real button press; a key with no
        // action skips both.
        Object.FindObjectOfType<buttonpress>().press();
        press();
    }

    /// <summary>A text drawn on screen: not faded out, not under a faded group, and not a chart's (drawn apart).</summary>
    static bool shown(Text text)
    {
        for (var t = text.transform; t != null; t = t.parent)
        {
            var g = t.GetComponent<CanvasGroup>();
            // && binds tighter than ||, so any of two things hides the text: a CanvasGroup below
            // 0.05 alpha on the text or an ancestor, or a barchart anywhere above it.
            if (g != null && g.alpha < 0.05f || t.GetComponent<barchart>() != null) return false;
        }
        return text.color.a >= 0.05f && text.text != "";
    }

    /// <summary>The letter tiles around the camera, the open menu's visible texts, the timer and the last log lines.</summary>
    public static string view()
    {
        var s = new StringBuilder();
        var l = lang.ins.lng[lang.ins.language];
        s.AppendLine("[" + l.curlang + "] Enter play, arrows answer, Esc stop, S statistics, M menu, L language, H help, R rate, A/B achievements/leaderboards, Q quit");
        var eye = Object.FindObjectOfType<cam>().transform.position;
        var grid = new string[14, 21];
        foreach (var g in GameObject.FindGameObjectsWithTag("letters"))
        {
            if (g.GetComponent<SpriteRenderer>().color.a < 0.5f) continue;
            var p = g.transform.position - eye;
            // Tiles sit on a 1.16-unit grid centred on the camera, which is row 7, column 10. An
            // offset of (2.32, 1.16) gives row 6, column 12. Tiles outside the 14 by 21 grid are
            // dropped, and a later tile in the same cell overwrites an earlier one.
            int row = 7 - Mathf.RoundToInt(p.y / 1.16f), col = 10 + Mathf.RoundToInt(p.x / 1.16f);
            if (row >= 0 && row < 14 && col >= 0 && col < 21) grid[row, col] = g.GetComponent<letter>().curletter.text;
        }
        for (int r = 0; r < 14; r++)
        {
            for (int c = 0; c < 21; c++) s.Append(" " + (grid[r, c] ?? "."));
            s.AppendLine();
        }
        // The bar draws 6 marks per second, capped at 5 seconds. A curtime of 2.5 prints 15 marks
        // and 2.5; a negative time prints no marks and 0.
        if (timer.ins.circle.enabled) s.AppendLine("time " + new string('#', Mathf.RoundToInt(Mathf.Clamp(timer.ins.curtime, 0, 5) * 6)) + " " + Math.Round(Math.Max(0, timer.ins.curtime), 1));
        var open = menus.ins.oldmenu;
        if (open >= 0)
        {
            foreach (var t in menus.ins.menuelements[open].GetComponentsInChildren<Text>())
                if (shown(t))
                    s.AppendLine(t.gameObject.name + ": " + t.text.Replace("\n", " "));
            foreach (var chart in menus.ins.menuelements[open].GetComponentsInChildren<barchart>())
            {
                // Zip pairs each axis label with the bar text in the same position and stops at
                // the shorter list.
                var labels = chart.horizontalline.GetComponentsInChildren<Text>().Select(t => t.text.Replace("Cur\n", "*"));
                var bars = chart.diamondplace.GetComponentsInChildren<Text>().Select(t => t.text);
                s.AppendLine(chart.gameObject.name + ": " + string.Join("  ", labels.Zip(bars, (a, b) => a + "=" + b)));
            }
        }
        foreach (var line in Engine.log.Skip(Math.Max(0, Engine.log.Count - 6))) s.AppendLine("> " + line);
        return s.ToString();
    }
}
