/*
 * Builds every object of the game by hand, wires the references between them, and then hands the
 * finished set to Engine.load. Templates for letters, far tiles and chart parts go through
 * Engine.asset, while the camera, background tiles, game object and menus are created directly.
 * The menus are filled in a fixed order, so their indexes in menuelements (0 main, 1 game, 2
 * results, 3 statistics) are the numbers program.key and program.view test. Helpers such as button
 * and hint are built from smaller helpers, each adding components to one new object under the
 * given parent.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the objects the game's scene would hold, sets their fields as the Inspector
/// would, and loads them. Art and sound are blank placeholders.
/// </summary>
public static class scene
{
    /// <summary>
    /// Distance between neighbouring background tiles in world units; tile i sits at ((i % 3 - 1) *
    /// unit, (i / 3 - 1) * unit).
    /// </summary>
    static readonly float unit = 19.763f;

    static GameObject obj(string name, Transform parent)
    {
        var g = new GameObject(name);
        // Unity's implicit bool on a Transform is false for null, so a null parent leaves the
        // object at the root.
        if (parent) g.transform.SetParent(parent);
        return g;
    }

    static Text text(string name, Transform parent, string value = "", int langnumber = -1)
    {
        var t = obj(name, parent).AddComponent<Text>();
        t.text = value;
        // A langnumber of 0 or more attaches a langchanger holding it as an index into each
        // language's txt. The default -1 keeps the given text fixed.
        if (langnumber >= 0) t.gameObject.AddComponent<langchanger>().langnumber = langnumber;
        return t;
    }

    static GameObject element(string name, Transform parent, float y)
    {
        var g = obj(name, parent);
        ((RectTransform)g.transform).anchoredPosition = new Vector2(0, y);
        g.AddComponent<element>();
        return g;
    }

    static GameObject button(string name, Transform parent, float y, string label, int langnumber = -1)
    {
        // A button is an element with an Image, a Button and a buttonpress, plus a child text as
        // its label. program.key finds one of these buttonpress components with FindObjectOfType.
        var g = element(name, parent, y);
        g.AddComponent<Image>();
        g.AddComponent<Button>();
        g.AddComponent<buttonpress>();
        text(name + " label", g.transform, label, langnumber);
        return g;
    }

    static void hint(Transform parent, int langnumber)
    {
        var t = text("hint", parent, "", langnumber);
        // The hint starts with empty text, and program.shown treats empty text as not drawn.
        t.gameObject.tag = "warning";
        t.gameObject.AddComponent<showfirst>();
    }

    static menu newmenu(string name, Transform parent)
    {
        var m = obj(name, parent);
        m.SetActive(false);
        obj(name + " background", m.transform).AddComponent<Image>().gameObject.AddComponent<recolor>();
        return m.AddComponent<menu>();
    }

    static RectTransform rect(string name, Transform parent, Vector2 size)
    {
        var r = (RectTransform)obj(name, parent).transform;
        r.sizeDelta = size;
        return r;
    }

    static GameObject prefab(string name)
    {
        var g = new GameObject(name);
        text(name + " text", g.transform);
        // Each template has a child text named after it and a destroyondisables. The charts keep
        // whatever Engine.asset returns as their label, tick and bar templates.
        g.AddComponent<destroyondisables>();
        return Engine.asset(g);
    }

    /// <summary>Builds the scene and loads it; with check, a wordchecked logs the current list's problems.</summary>
    public static void build(bool check = false)
    {
        var camera = obj("camera", null);
        camera.transform.position = new Vector3(0, 5, -10);
        camera.AddComponent<Camera>();
        var cmr = camera.AddComponent<cam>();
        camera.AddComponent<backgrcolor>();
        cmr.backgr = obj("background", camera.transform).transform;
        cmr.backgr.localPosition = new Vector3(0, 0, 0);
        // Nine (x, y) pairs in the same order as tiles 0 to 8: pair i is (i % 3 - 1, i / 3 - 1),
        // so tile 5 is (1, 0).
        cmr.tilenums = new int[] { -1, -1, 0, -1, 1, -1, -1, 0, 0, 0, 1, 0, -1, 1, 0, 1, 1, 1 };
        cmr.tiles = new Transform[9];
        var back = new backgrtiles[9];
        for (int i = 0; i < 9; i++)
        {
            var t = obj("tile " + i, cmr.backgr);
            t.transform.localPosition = new Vector3((i % 3 - 1) * unit, (i / 3 - 1) * unit, 10);
            t.AddComponent<SpriteRenderer>();
            back[i] = t.AddComponent<backgrtiles>();
            // num packs the offset as x + 1000 * y: tile 0 gives -1001, tile 5 gives 1 and tile 6
            // gives 999.
            back[i].num = (i % 3 - 1) + 1000 * (i / 3 - 1);
            back[i].main = cmr;
            cmr.tiles[i] = t.transform;
        }
        // Runs only after all nine tiles exist; each tile gets the other eight and never itself.
        foreach (var b in back) b.tiles = back.Where(o => o != b).ToArray();

        // A far layer of tiles that spawns its missing neighbours as they come into view.
        var far = obj("far layer", null).transform;
        var farprefab = new GameObject("far tile") { tag = "tile" };
        farprefab.AddComponent<SpriteRenderer>();
        var farnext = farprefab.AddComponent<tile>();
        // Eight pairs: the nine offsets around a tile without the centre (0, 0).
        farnext.tilenums = new int[] { -1, -1, 0, -1, 1, -1, -1, 0, 1, 0, -1, 1, 0, 1, 1, 1 };
        farnext.mainparent = far;
        // The template's newobj points at the asset made from the template itself.
        farnext.newobj = Engine.asset(farprefab);
        // Only one far tile is placed at the start, at z 20 under the far layer.
        Object.Instantiate(farprefab, new Vector3(0, 0, 20), Quaternion.identity).transform.SetParent(far);

        var canvas = obj("canvas", null).transform;
        var game = obj("game", null);
        var play = game.AddComponent<gameplay>();
        play.cmr = cmr;
        play.effect = obj("effect", canvas).AddComponent<Image>();

        var letters = game.AddComponent<letterprocess>();
        // program.view finds letter tiles by this letters tag when it draws the grid.
        var letter = new GameObject("letter") { tag = "letters" };
        letter.AddComponent<SpriteRenderer>();
        letter.AddComponent<letter>().curletter = text("letter text", letter.transform);
        letters.letterobj = Engine.asset(letter);
        // There are three slots here, matching the three help boxes made below.
        letters.lastletters = new letter[3];
        letters.helpboxes = new helpbox[3];
        for (int i = 0; i < 3; i++)
        {
            var box = obj("help box " + i, null);
            box.SetActive(false);
            letters.helpboxes[i] = box.AddComponent<helpbox>();
            letters.helpboxes[i].img = (RectTransform)box.transform;
            letters.helpboxes[i].image = box.AddComponent<Image>();
        }

        var clock = game.AddComponent<timer>();
        clock.circle = obj("timer circle", canvas).AddComponent<Image>();
        // program.view prints the timer only while circle is enabled, so the timer starts out of
        // the view.
        clock.circle.enabled = false;
        clock.timertext = text("timer text", canvas);

        var snd = game.AddComponent<sound>();
        // The names are only labels; AudioSource logs a clip's name when the clip plays.
        snd.snds = new[] { "click", "failure", "success", "unused", "countdown" }.Select(n => new AudioClip(n)).ToArray();
        snd.snd = game.AddComponent<AudioSource>();
        snd.tick = obj("tick", game.transform).AddComponent<AudioSource>();
        snd.tick.clip = new AudioClip("tick");

        game.AddComponent<savedata>().wordnumbers = new[] { 4, 5, 6, 7, 8 };
        var lng = game.AddComponent<lang>();
        lng.lng = languages.all;
        // alphabet takes English's letters from a second read of languages.all, which is a
        // separate copy from lng.lng.
        lng.alphabet = languages.all[0].letters;
        game.AddComponent<banner>();
        var gc = game.AddComponent<gamecenter>();
        gc.leaderboards = new[] { new gamecenter.leaderboarddata { gcid = new[] { "gamecenter.score" } }, new gamecenter.leaderboarddata { gcid = new[] { "playgames.score" } } };
        gc.achievements = new[] { new gamecenter.achievementdata { gcid = new[] { "gamecenter.zero" } }, new gamecenter.achievementdata { gcid = new[] { "playgames.zero" } } };
        // wordchecked is added only when build gets check true, as Main passes when an argument is
        // check.
        if (check) game.AddComponent<wordchecked>();
        obj("placeholder", null).AddComponent<destroyonstart>();

        var all = obj("menus", canvas).AddComponent<menus>();
        all.menuelements = new menu[4];

        var main = all.menuelements[0] = newmenu("main menu", canvas);
        // The langnumber values index txt: play 0, statistics 1, language 3 (each language's own
        // name) and rate 4, while the two hints take 2 and 5.
        button("play", main.transform, 300, "", 0);
        button("statistics", main.transform, 150, "", 1);
        button("language", main.transform, 0, "", 3).AddComponent<changelanguage>();
        button("help", main.transform, -150, "?").AddComponent<showhelp>();
        var rate = button("rate", main.transform, -300, "", 4);
        rate.AddComponent<rateme>();
        rate.AddComponent<AudioSource>().clip = new AudioClip("shake");
        hint(rate.transform, 5);
        // Buttons are spaced 150 apart, from 300 down to -600. The help, achievements and
        // leaderboards buttons keep fixed labels with no langnumber.
        button("achievements", main.transform, -450, "ACHIEVEMENTS").AddComponent<disableifnotios>();
        button("leaderboards", main.transform, -600, "LEADERBOARDS");
        hint(element("play hint", main.transform, 380).transform, 2);
        text("welcome", main.transform, "WELCOME").gameObject.AddComponent<destroyondisables>();

        var ingame = all.menuelements[1] = newmenu("game menu", canvas);
        play.scoretext = text("score", element("score", ingame.transform, 800).transform, "0");
        play.wordcounttext = text("words", element("words", ingame.transform, 700).transform, "0");
        play.countertext = text("countdown", ingame.transform);
        play.countertext.gameObject.SetActive(false);
        var attempt = obj("attempt", ingame.transform).AddComponent<showtry>();
        attempt.txt = text("attempt number", attempt.transform);
        button("stop", ingame.transform, -800, "STOP");
        var hand = obj("hand", ingame.transform);
        hand.AddComponent<Image>().enabled = false;
        letters.hand = hand.AddComponent<handmove>();
        letters.hand.instructions = text("instructions", ingame.transform, "SWIPE TOWARDS THE WORD WITH THE EXTRA LETTER");
        // An alpha of 0 keeps the instructions out of program.view, which skips texts below 0.05
        // alpha.
        letters.hand.instructions.color = new Color(0.2f, 0.2f, 0.2f, 0);

        var results = all.menuelements[2] = newmenu("results menu", canvas);
        var st = element("stats", results.transform, 600).AddComponent<stats>();
        st.trytext = text("attempt", st.transform);
        st.scoretext = text("score", st.transform);
        st.wordtext = text("words", st.transform);
        var sb = element("score bar", results.transform, 200).AddComponent<scorebar>();
        ((RectTransform)sb.transform).sizeDelta = new Vector2(60, 300);
        sb.highestscoretext = text("best score", sb.transform);
        sb.curscoretext = text("bar score", sb.transform);
        sb.bar = obj("bar", sb.transform).AddComponent<CanvasGroup>();
        // The score bar and the rank bar share one layout: a 60 by 300 area holding a CanvasGroup
        // bar, with a zero-size line inside that bar.
        sb.line = rect("line", sb.bar.transform, Vector2.zero);
        var rb = element("rank bar", results.transform, 200).AddComponent<rankbar>();
        ((RectTransform)rb.transform).sizeDelta = new Vector2(60, 300);
        rb.highestscoretext = text("players", rb.transform);
        rb.curranktext = text("bar rank", rb.transform);
        rb.bar = obj("bar", rb.transform).AddComponent<CanvasGroup>();
        rb.line = rect("line", rb.bar.transform, Vector2.zero);
        var share = element("sharing", results.transform, -200).AddComponent<sharing>();
        share.img = share.gameObject.AddComponent<Image>();
        share.sharedtext = text("shared text", share.transform);
        button("play again", results.transform, -400, "", 0);
        button("statistics", results.transform, -550, "", 1);
        button("main menu", results.transform, -700, "MENU");

        var charts = all.menuelements[3] = newmenu("statistics menu", canvas);
        var titles = new[] { "words", "total seconds", "average seconds", "total score", "average score", "word lengths" };
        // Six charts sit 250 apart, from y 700 down to -550. savechart is the chart's index i, and
        // decimals is true only for total and average seconds (i 1 and 2).
        for (int i = 0; i < 6; i++)
        {
            var chart = element(titles[i], charts.transform, 700 - 250 * i).AddComponent<barchart>();
            chart.savechart = i;
            chart.decimals = i == 1 || i == 2;
            chart.hortick = prefab("label");
            chart.vertick = prefab("tick");
            chart.bar = prefab("bar");
            chart.horizontalline = rect("horizontal line", chart.transform, new Vector2(400, 0));
            chart.verticalline = rect("vertical line", chart.transform, new Vector2(0, 200));
            // program.view reads the labels under horizontalline and the bar texts under
            // diamondplace, pairing them by position.
            chart.diamondplace = rect("bars", chart.transform, Vector2.zero);
        }
        button("main menu", charts.transform, -800, "MENU");
        // Engine.load runs after every object and reference above has been set.
        Engine.load();
    }
}
