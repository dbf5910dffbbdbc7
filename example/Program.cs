// The host's part: builds the scene, runs the frames and takes typed commands, one a line.
// Usage: Example [DATA_FOLDER]; the saved drawings go to DATA_FOLDER, or to Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // The folder is set before the scene is built, so no script reads the default path first.
        if (args.Length > 0) Application.persistentDataPath = args[0];
        PainterScene.Build();
        // One frame before any command, so each script's Start and first Update have run.
        Engine.Frame();
        string line;
        // The loop ends when a script calls Application.Quit, when input runs out, or on a line
        // reading "quit", spaces around it allowed.
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try { Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine("can't read '" + line + "': " + e.Message);
            }
        }
    }

    static void Run(string[] w)
    {
        if (w.Length == 0) return;
        switch (w[0])
        {
            // click NAME [N] presses the Nth active object called NAME for zero seconds, which
            // still takes one frame.
            case "click": Press(w[1], 0, w.Length > 2 ? int.Parse(w[2]) : 1); break;
            // hold NAME SECONDS [N]: "hold Btn_Play 0.5" at the default 60 frames a second keeps
            // the pointer down for 30 frames.
            case "hold": Press(w[1], Number(w[2]), w.Length > 3 ? int.Parse(w[3]) : 1); break;
            case "draw": Draw(w.Skip(1).Select(Number).ToArray()); break;
            case "slide":
                // slide NAME VALUE works only on the first active object of that name.
                Scrollbar scrollbar = Find(w[1], 1).GetComponent<Scrollbar>();
                if (scrollbar == null) throw new ArgumentException(w[1] + " has no Scrollbar");
                scrollbar.value = Number(w[2]);
                break;
            case "frames": Frames(int.Parse(w[1])); break;
            case "show": Show(); break;
            default: throw new ArgumentException("no such command");
        }
    }

    /// <summary>
    /// Invariant culture, so "0.5" reads the same whatever the machine's locale.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Frames(int n)
    {
        // Stops early once Application.Quit has been called.
        for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame();
    }

    // The Nth active object called name.
    static GameObject Find(string name, int n)
    {
        // n counts from 1; Skip with 0 or less skips nothing, so such an n acts as 1. Matches come
        // in Engine.Scene's depth-first order.
        GameObject go = Engine.Scene().Where(g => g.activeInHierarchy && g.name == name).Skip(n - 1).FirstOrDefault();
        if (go == null) throw new ArgumentException("no active object " + name + (n > 1 ? " number " + n : ""));
        return go;
    }

    // Pointer down, SECONDS of frames (at least one), pointer up, the button's onClick, a frame.
    static void Press(string name, float seconds, int n)
    {
        GameObject go = Find(name, n);
        // Handlers are looked up on the object itself, not on its children or parents.
        if (go.GetComponent<IPointerDownHandler>() != null) go.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
        Frames(Math.Max(1, (int)Math.Round(seconds * (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60))));
        if (go.GetComponent<IPointerUpHandler>() != null) go.GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
        // onClick is invoked directly after the pointer up, whether or not any pointer handler
        // exists.
        if (go.GetComponent<Button>() != null) go.GetComponent<Button>().onClick.Invoke();
        Frames(1);
    }

    // A finger on the drawing area, in screen pixels: down and a frame, a move and a frame for each
    // point, then lifted and a frame.
    static void Draw(float[] xy)
    {
        // "draw 100 200 300 400" gives down at (100, 200), moves to (100, 200) and (300, 400),
        // then up: four frames in all.
        if (xy.Length < 2 || xy.Length % 2 != 0) throw new ArgumentException("draw takes X Y pairs");
        // Input reports the press as just down only during the first of these frames, as
        // Engine.Frame clears that flag at the end of each.
        Engine.FingerDown(new Vector2(xy[0], xy[1]));
        Frames(1);
        for (int i = 0; i < xy.Length; i += 2)
        {
            Engine.FingerMove(new Vector2(xy[i], xy[i + 1]));
            Frames(1);
        }
        Engine.FingerUp();
        Frames(1);
    }

    // The open windows, then each active text, picture and line, grouped by the top of its hierarchy.
    static void Show()
    {
        // GameObject.Find skips inactive objects, so a switched-off canvas shows as hidden.
        GameObject canvas = GameObject.Find("Canvas");
        Console.WriteLine("windows: " + (canvas == null ? "(canvas hidden)" : string.Join(", ",
            Enumerable.Range(0, canvas.transform.childCount).Select(canvas.transform.GetChild).Where(t => t.gameObject.activeSelf).Select(t => t.name))));
        // Prefab assets are outside the scene and never listed; a root with nothing to print is
        // skipped.
        foreach (IGrouping<Transform, GameObject> group in Engine.Scene().Where(g => g.activeInHierarchy).GroupBy(g => g.transform.root))
        {
            List<string> rows = new List<string>();
            foreach (GameObject g in group)
            {
                Text text = g.GetComponent<Text>();
                RawImage image = g.GetComponent<RawImage>();
                LineRenderer line = g.GetComponent<LineRenderer>();
                if (text != null) rows.Add(g.name + ": " + text.text);
                // A RawImage with no texture yet adds no row.
                if (image != null && image.texture != null) rows.Add(g.name + ": picture " + image.texture.width + "x" + image.texture.height);
                if (line == null) continue;
                Vector3[] points = new Vector3[line.positionCount];
                line.GetPositions(points);
                rows.Add(g.name + ": " + string.Join(" ", points) + " colour " + line.startColor + " width " + line.startWidth.ToString(CultureInfo.InvariantCulture));
            }
            if (rows.Count == 0) continue;
            Console.WriteLine(group.Key.name + ":");
            foreach (string row in rows) Console.WriteLine("  " + row);
        }
    }
}
