// Stand-in for the Unity player, the host's part for this game: it makes the game's prefabs,
// builds each scene on request (the engine's scene files are not here), drives the frame loop
// and turns typed commands into input. Art is blank placeholder sprites named for what they
// stand for; labels and step texts are short and plain.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlayer
{
    /// <summary>Where a drag presses: below the page indicators, above every button.</summary>
    static readonly Vector3 dragStart = new Vector3(170, 85);
    readonly Dictionary<string, Sprite> art = new Dictionary<string, Sprite>();
    /// <summary>Each screen's ttitle prefab, under the name it shows.</summary>
    readonly Dictionary<string, GameObject> titles = new Dictionary<string, GameObject>();
    GameObject canvas, button, levelBtn, levelBtnSmll, hintButton, tile, text, text3, textLvl, survivalLvl;
    GameObject textHighscore, textCurrentscore, newHighScore, medal, page, locked, complete;
    GameObject resetText, creditsText, definition, definition2, tutorialBtn, mainTitle;

    /// <summary>Makes the prefabs, registers the scenes, loads Menu and returns the first screen.</summary>
    public string Start()
    {
        PlayerLoop.Reset();
        MakePrefabs();
        Scene("Menu", Menu);
        Scene("LevelSelection", LevelSelection);
        Scene("Levels3x3", holder => Levels(holder.AddComponent<Levels3x3>(), "Easy"));
        Scene("Levels4x4", holder => Levels(holder.AddComponent<Levels4x4>(), "Medium"));
        Scene("Levels5x5", holder => Levels(holder.AddComponent<Levels5x5>(), "Hard"));
        Scene("3x3", Gameplay);
        Scene("4x4", Gameplay);
        Scene("5x5", Gameplay);
        Scene("HowtoPlay", HowtoPlay);
        Scene("Settings", Settings);
        Scene("Credits", Credits);
        Scene("tutorial", Tutorial);
        SceneManager.LoadScene("Menu");
        Frames(2);
        return Screen();
    }

    /// <summary>Runs one typed command and returns the screen after it, or what was wrong with it.</summary>
    public string Command(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        if (words[0] == "click")
        {
            GameObject target = EventSystem.DrawOrder().FirstOrDefault(g => g.GetComponent<Button>() != null && OnScreen(g) && (Label(g) == argument || g.name == argument));
            if (target == null)
            {
                return "No button '" + argument + "' on the screen.\n";
            }
            // A click presses at the button's own position for one frame and releases at the same
            // spot, while in the Unity player a touch can land anywhere on the button and be held
            // for any length of time.
            UnityEngine.Input.SetMouse(target.transform.position, true);
            Frames(1);
            UnityEngine.Input.SetMouse(target.transform.position, false);
            Frames(2);
        }
        else if (words[0] == "back")
        {
            UnityEngine.Input.ReleaseKey(KeyCode.Escape);
            Frames(2);
        }
        else if (words[0] == "drag" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float dx))
        {
            // A drag moves the pointer at most 10 pixels a frame with the button held. For
            // example, drag 25 takes 3 steps: it holds at 0, 8.33, 16.67 and 25 pixels over 4
            // frames, then releases at 25. In the Unity player the device reports the finger's
            // positions at its own pace.
            int steps = Math.Max(1, (int)Math.Ceiling(Math.Abs(dx) / 10));
            for (int i = 0; i <= steps; i++)
            {
                UnityEngine.Input.SetMouse(dragStart + new Vector3(dx * i / steps, 0), true);
                Frames(1);
            }
            UnityEngine.Input.SetMouse(dragStart + new Vector3(dx, 0), false);
            Frames(2);
        }
        else if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            // A wait becomes a count of frames at the fixed 0.02-second step, so wait 0.5 runs 25
            // frames. In the Unity player frames vary in length, so the same wait covers a varying
            // number of frames.
            Frames((int)Math.Round(seconds / Time.deltaTime));
        }
        else
        {
            return "Unknown command '" + line.Trim() + "': click LABEL, back, drag DX, wait SECONDS or quit.\n";
        }
        return Screen();
    }

    /// <summary>The scene's name, then each active object on screen: label or name, sprite, colour, disabled.</summary>
    public string Screen()
    {
        var screen = new StringBuilder("== " + SceneManager.GetActiveScene().name + " ==\n");
        foreach (GameObject g in EventSystem.DrawOrder().Where(OnScreen))
        {
            Image image = g.GetComponent<Image>();
            Text label = g.GetComponent<Text>();
            if (image == null && (label == null || g.transform.parent.GetComponent<Image>() != null))
            {
                continue;
            }
            int depth = 0;
            for (Transform t = g.transform.parent; t != null; t = t.parent) depth += t.GetComponent<Image>() != null ? 1 : 0;
            screen.Append(new string(' ', 2 * depth)).Append(image != null ? Label(g) : label.text);
            if (image != null) screen.Append(" [").Append(image.sprite?.name).Append(']');
            Color c = image != null ? image.color : label.color;
            if (!c.Equals(Color.white)) screen.Append(' ').Append(Name(c));
            if (g.GetComponent<Button>()?.interactable == false) screen.Append(" disabled");
            screen.Append('\n');
        }
        return screen.ToString();
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) PlayerLoop.RunFrame();
    }

    static bool OnScreen(GameObject g)
    {
        return g.transform.parent != null && g.transform.position.x >= 0 && g.transform.position.x < UnityEngine.Screen.width;
    }

    static string Label(GameObject g)
    {
        string label = g.GetComponentInChildren<Text>()?.text;
        return string.IsNullOrEmpty(label) ? g.name : label;
    }

    static string Name(Color c)
    {
        if (c.Equals(Color.green)) return "green";
        if (c.Equals(Color.red)) return "red";
        if (c.Equals(Color.grey)) return "grey";
        return string.Format(CultureInfo.InvariantCulture, "rgba({0:0.##},{1:0.##},{2:0.##},{3:0.##})", c.r, c.g, c.b, c.a);
    }

    static void Scene(string name, Action<GameObject> build)
    {
        SceneManager.builders[name] = () =>
        {
            var holder = new GameObject("ScriptHolder");
            holder.AddComponent<EventSystemChecker>();
            build(holder);
        };
    }

    Sprite Art(string name)
    {
        if (!art.TryGetValue(name, out Sprite sprite))
        {
            sprite = art[name] = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
            sprite.name = name;
        }
        return sprite;
    }

    static GameObject Place(GameObject g, float x, float y, float width, float height, GameObject parent)
    {
        g.transform.localPosition = new Vector3(x, y);
        ((RectTransform)g.transform).sizeDelta = new Vector2(width, height);
        if (parent != null) g.transform.SetParent(parent.transform, false);
        return g;
    }

    GameObject Picture(string name, string sprite, float x, float y, float size, GameObject parent = null)
    {
        GameObject g = Place(new GameObject(name), x, y, size, size, parent);
        g.AddComponent<Image>().sprite = Art(sprite);
        return g;
    }

    static GameObject Words(string name, string words, float x, float y, GameObject parent = null)
    {
        return Labelled(Place(new GameObject(name), x, y, 0, 0, parent), words);
    }

    static GameObject Labelled(GameObject g, string words)
    {
        var child = new GameObject("Text");
        child.transform.SetParent(g.transform, false);
        child.AddComponent<Text>().text = words;
        return g;
    }

    /// <summary>An Image with a Button bound to one of Buttons' handlers, the Buttons and a child Text.</summary>
    GameObject ButtonObject(string name, string words, float x, float y, float width, float height, Func<Buttons, UnityAction> handler, GameObject parent = null)
    {
        GameObject g = Place(new GameObject(name), x, y, width, height, parent);
        g.AddComponent<Image>().sprite = Art(name);
        Button b = g.AddComponent<Button>();
        b.onClick.AddListener(handler(g.AddComponent<Buttons>()));
        return Labelled(g, words);
    }

    void MakePrefabs()
    {
        canvas = Place(new GameObject("canvas"), 170, 300, 0, 0, null);
        button = ButtonObject("button", "Button", 0, 0, 160, 40, b => b.onClick);
        levelBtn = ButtonObject("levelBtn", "", 0, 0, 70, 70, b => b.onClick);
        levelBtnSmll = ButtonObject("levelBtnSmll", "", 0, 0, 60, 60, b => b.onClick);
        hintButton = ButtonObject("hintButton", "Hint", 0, -190, 160, 40, b => b.hintHandler);
        tutorialBtn = ButtonObject("tutorial", "Tutorial", 0, -190, 160, 40, b => b.onClick);
        tile = Picture("tile", "tile", 0, 0, 90);
        Tile tileScript = tile.AddComponent<Tile>();
        tile.AddComponent<Button>().onClick.AddListener(tileScript.onPress);
        text = Words("text", "Level Complete!", 0, 170);
        text3 = Words("text3", "No hints left. Watch an ad for a free hint?", 0, 40);
        textLvl = Words("text_lvl", "Level", 0, 210);
        survivalLvl = Words("survival_lvl", "Level", 0, 190);
        textHighscore = Words("text_highscore", "High Score", 0, 250);
        textCurrentscore = Words("text_currentscore", "Current Score", 0, 230);
        newHighScore = Words("newHighScore", "Score", 0, 140);
        medal = Picture("medal", "medal", 0, 0, 60);
        page = Picture("page", "page", 0, -205, 15);
        locked = Picture("locked", "locked", 0, 0, 30);
        complete = Picture("complete", "complete", 20, 20, 20);
        resetText = Words("resetText", "", 0, 0);
        creditsText = Words("creditsText", "", 0, 0);
        definition = Words("definition", "", 0, 150);
        definition2 = Words("definition2", "", 0, 40);
        mainTitle = Words("main_title", "Tile Path Puzzle", 0, 220);
        foreach (string screen in new[] { "Select Difficulty", "Easy", "Medium", "Hard", "How to Play", "Credits" })
        {
            titles[screen] = Words("ttitle", screen, 0, 250);
        }
    }

    void Menu(GameObject holder)
    {
        Menu menu = holder.AddComponent<Menu>();
        menu.canvas = canvas;
        menu.button = button;
        menu.main_title = mainTitle;
        holder.AddComponent<Progress>();
        holder.AddComponent<Solution>();
        GameObject screen = Place(new GameObject("Canvas"), 170, 300, 0, 0, null);
        Words("title", "Tile Path Puzzle", 0, 220, screen);
        ButtonObject("Classic", "Classic", 0, 120, 160, 40, b => b.classicBtn, screen);
        ButtonObject("Survival", "Survival", 0, 60, 160, 40, b => b.survivalBtn, screen);
        ButtonObject("How to Play", "How to Play", 0, 0, 160, 40, b => b.howtoplayBtn, screen);
        ButtonObject("Settings", "Settings", 0, -60, 160, 40, b => b.settingsBtn, screen);
        ButtonObject("Rate Us", "Rate Us", 0, -120, 160, 40, b => b.rateusBtn, screen);
    }

    void LevelSelection(GameObject holder)
    {
        LevelSelection selection = holder.AddComponent<LevelSelection>();
        selection.canvas = canvas;
        selection.button = button;
        selection.ttitle = titles["Select Difficulty"];
        selection.locked = locked;
    }

    /// <summary>Levels3x3, Levels4x4 and Levels5x5 hold the same prefab fields under the same names.</summary>
    void Levels(MonoBehaviour grid, string title)
    {
        dynamic levels = grid;
        levels.canvas = canvas;
        levels.levelBtn = levelBtn;
        levels.button = button;
        levels.ttitle = titles[title];
        levels.page = page;
        levels.locked = locked;
        levels.complete = complete;
        if (grid is Levels5x5 hard) hard.levelBtnSmll = levelBtnSmll;
    }

    void Gameplay(GameObject holder)
    {
        Gameplay game = holder.AddComponent<Gameplay>();
        holder.AddComponent<Ads>();
        game.canvas = canvas;
        game.tile = tile;
        game.button = button;
        game.hintButton = hintButton;
        game.text = text;
        game.text3 = text3;
        game.text_lvl = textLvl;
        game.survival_lvl = survivalLvl;
        game.text_highscore = textHighscore;
        game.text_currentscore = textCurrentscore;
        game.medal = medal;
        game.newHighScore = newHighScore;
        game.participation = Art("participation");
        game.bronze = Art("bronze");
        game.silver = Art("silver");
        game.gold = Art("gold");
    }

    void HowtoPlay(GameObject holder)
    {
        HowtoPlay howto = holder.AddComponent<HowtoPlay>();
        howto.canvas = canvas;
        howto.button = button;
        howto.ttitle = titles["How to Play"];
        howto.tutorial = tutorialBtn;
        howto.definition = definition;
        howto.definition2 = definition2;
    }

    void Settings(GameObject holder)
    {
        Settings settings = holder.AddComponent<Settings>();
        GameObject screen = Place(new GameObject("Canvas"), 170, 300, 0, 0, null);
        Words("title", "Settings", 0, 250, screen);
        settings.muteBtn = ButtonObject("muteBtn", "", 0, 120, 60, 60, b => b.muteBtn, screen);
        Buttons mute = settings.muteBtn.GetComponent<Buttons>();
        mute.muteBtnRef = settings.muteBtn;
        mute.muteTexture = Art("mute");
        mute.unmuteTexture = Art("unmute");
        settings.resetBtn = ButtonObject("resetBtn", "Reset", 0, 40, 160, 40, b => b.resetBtn, screen);
        settings.creditsBtn = ButtonObject("creditsBtn", "Credits", 0, -20, 160, 40, b => b.creditsBtn, screen);
        settings.backBtn = ButtonObject("button", "Back", 0, -250, 160, 40, b => b.onClick, screen);
        settings.resetAll = Words("resetAll", "Reset all progress?", 0, 60, screen);
        settings.yesBtn = ButtonObject("button", "Yes", 0, 0, 160, 40, b => b.onClick, screen);
        settings.noBtn = ButtonObject("button", "No", 0, -60, 160, 40, b => b.onClick, screen);
    }

    void Credits(GameObject holder)
    {
        Credits credits = holder.AddComponent<Credits>();
        credits.canvas = canvas;
        credits.button = button;
        credits.ttitle = titles["Credits"];
        credits.text = text;
        credits.resetText = resetText;
        credits.creditsText = creditsText;
    }

    void Tutorial(GameObject holder)
    {
        tutorial steps = holder.AddComponent<tutorial>();
        steps.gameCanvas = Place(new GameObject("gameCanvas"), 170, 300, 0, 0, null);
        steps.button = button;
        foreach (string name in new[] { "1x1", "1x2", "1x3", "2x1", "2x2", "2x3", "3x1", "3x2", "3x3" })
        {
            GameObject t = Picture("tile_" + name, "tile", (name[0] - '2') * 100, ('2' - name[2]) * 100, 90, steps.gameCanvas);
            t.AddComponent<Button>().onClick.AddListener(t.AddComponent<tutGameplay>().onClick);
            typeof(tutorial).GetField(t.name).SetValue(steps, t);
        }
        string[] texts =
        {
            "Find the hidden path from the top-left tile to the bottom-right tile.",
            "Every path starts at the top-left tile. Tap it.",
            "Now tap a tile next to it: up, down, left or right.",
            "Good. Which tile comes next?",
            "Now go right.",
            "Tap the last tile.",
            "Well done! The tutorial is complete and Easy is open.",
        };
        for (int i = 0; i < texts.Length; i++)
        {
            GameObject step = Words("Step" + (i + 1), texts[i], 0, 200, steps.gameCanvas);
            step.SetActive(i == 0);
            typeof(tutorial).GetField(step.name).SetValue(steps, step);
        }
        steps.failMessage = Words("failMessage", "Wrong tile. Try another one.", 0, -170, steps.gameCanvas);
        steps.failMessage.SetActive(false);
    }
}
