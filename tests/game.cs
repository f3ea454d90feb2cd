using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the start's own scene afresh, on simulated time, a seeded Random and a prefs file of its own.</summary>
public static class game
{
    public static string prefs = Path.Combine(Path.GetTempPath(), "wordchain-test.prefs");

    public static void start(int seed = 1, bool keep = false, bool check = false, SystemLanguage language = SystemLanguage.English)
    {
        Engine.unload();
        foreach (var f in typeof(gameplay).Assembly.GetTypes().Select(t => t.GetField("_ins", BindingFlags.Static | BindingFlags.NonPublic)).Where(f => f != null))
            f.SetValue(null, null);
        Prime31.PlayGameServices.scores.Clear();
        Prime31.PlayGameServices.achievements.Clear();
        Application.isMobilePlatform = false;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Application.systemLanguage = language;
        if (!keep) File.Delete(prefs);
        PlayerPrefs.path = prefs;
        UnityEngine.Random.InitState(seed);
        scene.build(check);
    }

    public static void run(float seconds) { Engine.run(seconds); }

    public static void press(ConsoleKey key, float seconds = 0)
    {
        program.key(key);
        Engine.step();
        run(seconds);
    }

    /// <summary>From launch to the first puzzle ready for an answer.</summary>
    public static void play()
    {
        run(3);
        press(ConsoleKey.Enter, 6);
        Assert.True(gameplay.ins.cantouch);
    }

    /// <summary>The direction key for word 0 right, 1 left, 2 up.</summary>
    public static ConsoleKey arrow(int word)
    {
        return new[] { ConsoleKey.RightArrow, ConsoleKey.LeftArrow, ConsoleKey.UpArrow }[word];
    }

    /// <summary>The puzzle's words as the tiles show them: right, left and vertical (top to bottom).</summary>
    public static string[] words()
    {
        var start = gameplay.ins.startpl;
        var tiles = GameObject.FindGameObjectsWithTag("letters").Select(g => (x: Mathf.RoundToInt((g.transform.position.x - start.x) / 1.16f),
            y: Mathf.RoundToInt((g.transform.position.y - start.y) / 1.16f), c: g.GetComponent<letter>().curletter.text)).ToList();
        int right = tiles.First(t => t.x > 0).y, left = tiles.First(t => t.x < 0).y;
        return new[]
        {
            string.Concat(tiles.Where(t => t.y == right && t.x >= 0).OrderBy(t => t.x).Select(t => t.c)),
            string.Concat(tiles.Where(t => t.y == left && t.x <= 0).OrderBy(t => t.x).Select(t => t.c)),
            string.Concat(tiles.Where(t => t.x == 0).OrderByDescending(t => t.y).Select(t => t.c)),
        };
    }

    /// <summary>Answers right, waits for the next puzzle, and gives the score gained.</summary>
    public static int right()
    {
        var before = gameplay.ins.score;
        press(arrow(gameplay.ins.correctword), 1.5f);
        return gameplay.ins.score - before;
    }

    /// <summary>Answers wrong and waits for the results.</summary>
    public static void wrong()
    {
        press(arrow((gameplay.ins.correctword + 1) % 3), 6);
    }

    /// <summary>Plays one attempt for each entry: that many right answers, then a wrong one.</summary>
    public static void attempts(params int[] rights)
    {
        foreach (var r in rights)
        {
            play();
            for (int i = 0; i < r; i++) right();
            wrong();
        }
    }
}
