// The start: turns typed commands into the touches, taps and keys that the game's widgets would
// deliver, and prints the state of the scene.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Shared with Program, which sends each line read from standard input to Run and prints State
/// after it; both read the buttons and popups that Scenes keeps for the current scene.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Splits the line on spaces and tabs and dispatches on the first word; a missing argument
    /// throws IndexOutOfRangeException and an unparsable number FormatException, and both end in
    /// the usage line, so "tap 1" prints usage instead of tapping.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.Length == 0 ? "" : words[0])
            {
                case "": break;
                case "swipe": Swipe(Number(words[1]), Number(words[2])); break;
                // Row and column are parsed as floats and truncated by the cast, so "tap 1.9 2"
                // taps row 1, column 2.
                case "tap": Tap((int)Number(words[1]), (int)Number(words[2])); break;
                case "click": Click(words[1]); break;
                case "escape": Engine.PressKey(KeyCode.Escape); Frames(3); break;
                // Seconds become frames at 30 per second, so "wait 2" runs 60 frames and "wait
                // 0.5" runs 15.
                case "wait": Frames((int)Math.Round(Number(words[1]) * 30)); break;
                case "quit": Application.Quit(); break;
                default: Console.WriteLine("unknown command: " + line); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("usage: swipe DX DY | tap ROW COL | click NAME | escape | wait SECONDS | quit");
        }
    }

    static float Number(string word)
    {
        // The invariant culture keeps the decimal point a period whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    // Pointer down at the screen's centre on the board's touch area, moved by (dx, dy) pixels, then
    // frames until the tiles settle.
    static void Swipe(float dx, float dy)
    {
        GameObject board = GameObject.FindGameObjectWithTag("NumBlockManeger");
        if (board == null)
        {
            Console.WriteLine("no board in this scene");
            return;
        }
        // Screen.width and Screen.height are ints, so the centre comes from integer division: 1080
        // wide gives x 540. The pointer sits at the centre when DragStartPosition is sent and at
        // the offset during the six frames that follow.
        Engine.pointer = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        board.SendMessage("DragStartPosition");
        Engine.pointer = new Vector3(Screen.width / 2 + dx, Screen.height / 2 + dy, 0);
        Frames(6);
        // Waits while any tile slides or merges, capped at 90 frames so a tile that never stops
        // cannot hang the command.
        for (int i = 0; i < 90 && GM.BlockNum.Any(b => b.GetComponent<NumBlock>().IsMove || b.GetComponent<NumBlock>().IsCombine); i++)
        {
            Engine.Frame();
        }
        // NumberBlockManegement.Update skips its queued moves while any tile moves or merges, so
        // this frame is the first in which it runs again.
        Engine.Frame();
    }

    // NGUI sends OnClick to the tapped tile.
    static void Tap(int row, int col)
    {
        // Tile reads the board's cellSize without a null check, so the board's presence is checked
        // first.
        if (GameObject.FindGameObjectWithTag("NumBlockManeger") == null)
        {
            Console.WriteLine("no board in this scene");
            return;
        }
        GameObject tile = Tile(row, col);
        if (tile == null)
        {
            Console.WriteLine("no tile at " + row + " " + col);
            return;
        }
        tile.SendMessage("OnClick");
        Frames(3);
    }

    static void Click(string name)
    {
        // Button names repeat across popups, such as the language buttons and RestartButtonPush2,
        // so only the first active one with that name is used.
        GameObject button = Scenes.buttons.Keys.FirstOrDefault(b => b.activeInHierarchy && b.name == name);
        if (button == null)
        {
            Console.WriteLine("no active button " + name);
            return;
        }
        Scenes.buttons[button].SendMessage(name);
        Frames(3);
    }

    /// <summary>
    /// Inverts NumberBlockManegement.CellPosition with rounding, so a tile between cells maps to
    /// the nearest one: with cell 120, a tile at (60, -60) gives column round(0.5 + 1.5) = 2 and
    /// row round(1.5 + 0.5) = 2.
    /// </summary>
    static GameObject Tile(int row, int col)
    {
        float cell = GameObject.FindGameObjectWithTag("NumBlockManeger").GetComponent<NumberBlockManegement>().cellSize;
        return GM.BlockNum.FirstOrDefault(b =>
            Mathf.RoundToInt(1.5f - b.transform.localPosition.y / cell) == row && Mathf.RoundToInt(b.transform.localPosition.x / cell + 1.5f) == col);
    }

    /// <summary>The scene, the board ('.' empty, '#' a tile whose number is hidden), the active labels, popups and buttons.</summary>
    public static string State()
    {
        var state = new StringBuilder();
        state.AppendLine("scene: " + Engine.sceneName + (Engine.quit ? " (ended)" : "") + "   language: " + Localization.language);
        GameObject board = GameObject.FindGameObjectWithTag("NumBlockManeger");
        if (board != null)
        {
            for (int row = 0; row < 4; row++)
            {
                for (int col = 0; col < 4; col++)
                {
                    GameObject tile = Tile(row, col);
                    NumBlock block = tile == null ? null : tile.GetComponent<NumBlock>();
                    // Each cell is padded to six characters so the columns stay aligned.
                    state.Append((block == null ? "." : block._numObj.activeInHierarchy ? block.numberText.text : "#").PadLeft(6));
                }
                state.AppendLine();
            }
            // The slider value prints with at most five decimals and a period.
            state.AppendLine("distance bar: " + board.GetComponent<BlockController>()._totalMeter.value.ToString("0.#####", CultureInfo.InvariantCulture));
            AnimalMgr[] animals = UnityEngine.Object.FindObjectsOfType(typeof(AnimalMgr)).Cast<AnimalMgr>().ToArray();
            state.AppendLine("animals: " + string.Join(", ", animals.Select(a => a.body1.spriteName + (a.newAnimalStartChk ? " walking in" : "")).ToArray()));
        }
        // Tile labels, all named numberText, are left out because the grid already shows them.
        foreach (UILabel label in UnityEngine.Object.FindObjectsOfType(typeof(UILabel)).Cast<UILabel>().Where(l => l.name != "numberText"))
        {
            state.AppendLine(label.name + ": " + label.text);
        }
        state.AppendLine("popups: " + string.Join(" ", Scenes.popups.Where(p => p.activeInHierarchy).Select(p => p.name).ToArray()));
        // Distinct folds buttons that share a name, such as the language buttons on two popups.
        state.AppendLine("buttons: " + string.Join(" ", Scenes.buttons.Keys.Where(b => b.activeInHierarchy).Select(b => b.name).Distinct().ToArray()));
        return state.ToString();
    }
}
