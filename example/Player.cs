// The Unity player's part: loads the scenes, calls Awake, Start and Update, lays out the grid, turns typed lines into input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Turns text lines into frames: Main hands each line to Frame, and Load and Frame both finish in
/// EndFrame, which starts a new Load when a script switched the active scene.
/// </summary>
public static class Player
{
    public static readonly List<GameObject> roots = new List<GameObject>();
    static string loaded;

    public static void Main(string[] args)
    {
        var quit = false;
        Application.quitting += () => quit = true;
        Load(args.Length > 0 ? args[0] : "request");
        Print(Console.Out);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Frame(line);
            }
            catch (Exception e) // as Unity's player does: the script's exception is logged, the game goes on
            {
                Console.WriteLine(e);
            }
            Print(Console.Out);
        }
    }

    /// <summary>Drops the scene that runs and builds this one: all Awake, then all Start.</summary>
    public static void Load(string scene)
    {
        foreach (var root in roots)
            UnityEngine.Object.Destroy(root);
        roots.Clear();
        // Because loaded is set right after LoadScene, EndFrame sees a switch only if Awake or
        // Start loads another scene, and the nested Load then destroys these roots.
        SceneManager.LoadScene(scene);
        loaded = scene;
        Console.WriteLine("scene " + scene);
        Scenes.Build(scene);
        // Active is walked anew for each message, so all Awake calls finish before any Start
        // begins.
        Send("Awake");
        Send("Start");
        EndFrame();
    }

    /// <summary>One frame: a button's name, `tap R C`, `draw X Y X Y ...` or `key D`; then Update with the mouse let go.</summary>
    public static void Frame(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        switch (words[0])
        {
            // With constraintCount 2, "tap 2 1" taps cells[5]; a missing or non-numeric word
            // throws into Main's catch.
            case "tap": Cells()[int.Parse(words[1]) * Grid().constraintCount + int.Parse(words[2])].OnPointerDown(new PointerEventData()); break;
            case "draw": Draw(words.Skip(1).Select(float.Parse).ToArray()); break;
            case "key": Input.keyDown = Enum.Parse<KeyCode>(words[1]); break;
            default: Click(words[0]); break;
        }
        // The button-up flag and the parsed key hold only for this one Update pass, so each line
        // is seen as a single press.
        Input.mouseButtonUp = true;
        Send("Update");
        Input.mouseButtonUp = false;
        Input.keyDown = KeyCode.None;
        EndFrame();
    }

    static void EndFrame()
    {
        ScreenCapture.EndOfFrame();
        // A script loaded another scene: build it instead and skip layout here, which the nested
        // Load's own EndFrame does.
        if (SceneManager.GetActiveScene().name != loaded)
        {
            Load(SceneManager.GetActiveScene().name);
            return;
        }
        var cells = Cells();
        if (cells.Count == 0)
            return;
        var grid = Grid();
        // With constraintCount 2 and spacing (200, 150), i = 3 lands at column 1, row 1, position
        // (200, -150, 0).
        for (int i = 0; i < cells.Count; i++)
            cells[i].transform.localPosition = new Vector3(i % grid.constraintCount * grid.spacing.x, -(i / grid.constraintCount) * grid.spacing.y, 0);
    }

    /// <summary>
    /// Pre-order walk from each root; an object whose activeSelf is false is left out with all its
    /// children, whatever their own flags.
    /// </summary>
    static List<GameObject> Active()
    {
        var active = new List<GameObject>();
        void Walk(Transform t)
        {
            if (!t.gameObject.activeSelf)
                return;
            active.Add(t.gameObject);
            for (int i = 0; i < t.childCount; i++)
                Walk(t.GetChild(i));
        }
        foreach (var root in roots)
            Walk(root.transform);
        return active;
    }

    static void Send(string message)
    {
        // The list is taken before the first message, so objects made during the pass wait for the
        // next one, and any that test false by their turn are skipped.
        foreach (var go in Active())
            if (go)
                go.SendMessage(message);
    }

    static void Click(string button)
    {
        var clicked = false;
        foreach (var go in Active())
            foreach (var script in go.GetComponents<MonoBehaviour>())
            {
                // Only public methods with no parameters match; every script that has one is
                // called, and DoNotWrapExceptions lets its exception reach Main as itself.
                var method = script.GetType().GetMethod(button, Type.EmptyTypes);
                method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
                clicked |= method != null;
            }
        if (!clicked)
            Console.WriteLine("no button " + button);
    }

    static void Draw(float[] points)
    {
        // Values are read as x y pairs, an odd last one dropped: "draw -1.8 0 0 0.5 1.8 0" presses
        // at (-1.8, 0), then runs Update at (0, 0.5) and (1.8, 0) with the button still held.
        for (int i = 0; i + 1 < points.Length; i += 2)
        {
            Input.mousePosition = new Vector3(points[i], points[i + 1], 0);
            if (i == 0)
                PaintPanel.Instance.OnPointerDown(new PointerEventData());
            else
                Send("Update");
        }
        // Release comes even when no point was given, and before Frame's own Update.
        PaintPanel.Instance.OnPointerUp(new PointerEventData());
    }

    /// <summary>The emoji of the level that shows, in the order the grid lays them out.</summary>
    public static List<YaSelectContainer> Cells()
    {
        if (!CanvasController.Instance)
            return new List<YaSelectContainer>();
        // The canvas's first child holds the level; its GridLayoutGroup's constraintCount is the
        // column count for Frame, EndFrame and Print.
        var level = CanvasController.Instance.transform.GetChild(0);
        return Enumerable.Range(0, level.childCount).Select(i => level.GetChild(i).GetComponent<YaSelectContainer>()).Where(c => c != null).ToList();
    }

    static GridLayoutGroup Grid() => CanvasController.Instance.transform.GetChild(0).GetComponent<GridLayoutGroup>();

    /// <summary>The level title, the grid (each emoji with the row.column it is joined to, x when red, * when selected) and the panels that show.</summary>
    public static void Print(TextWriter output)
    {
        var request = Active().Select(go => go.GetComponent<RequestManager>()).FirstOrDefault(r => r != null);
        if (request)
            output.WriteLine(request.requestPanel_go.activeSelf ? "request panel shows" : "request panel hidden");
        var canvas = CanvasController.Instance;
        if (!canvas)
            return;
        output.WriteLine(canvas.levelTitle.text);
        var cells = Cells();
        int columns = Grid().constraintCount;
        string Describe(YaSelectContainer cell)
        {
            var text = cell.emojiText.text + (cell.selectMark.activeSelf ? "*" : "");
            if (cell.rightLineStuff is YaSelectContainer.LineStuff right)
            {
                // The partner's index in this same list gives the row.column a tap line would use:
                // with 3 columns, index 4 prints as -1.1.
                int other = cells.IndexOf(right.otherContainer);
                text += "-" + other / columns + "." + other % columns + (right.line.material.color == Color.red ? "x" : "");
            }
            return text.PadRight(8);
        }
        for (int row = 0; row * columns < cells.Count; row++)
            output.WriteLine(row + ": " + string.Join(" ", cells.Skip(row * columns).Take(columns).Select(Describe)));
        // A panel shows while its alpha is above zero; hint needs points on the dotted line,
        // painted needs any alpha on sp2.
        var shows = new[] { ("win", canvas.gameWinUI), ("lose", canvas.gameLoseUI), ("setting", canvas.gameSettingUI) }
            .Where(panel => panel.Item2.alpha > 0).Select(panel => panel.Item1).ToList();
        if (canvas.dottedLine.positionCount > 0)
            shows.Add("hint");
        if (PaintPanel.Instance && PaintPanel.Instance.levelStuff.sp2.color.a > 0)
            shows.Add("painted");
        output.WriteLine("shows: " + (shows.Count > 0 ? string.Join(" ", shows) : "-"));
    }
}
