// The start: does the host's part. Builds the example scene, runs one frame, then reads commands
// from standard input, one a line ('#' starts a comment), each running at least one frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Launch runs before the first read, so the scene and its first frame exist before any
    /// command. The loop stops at the end of input, when Run returns false, or once the game has
    /// asked to quit. The quit flag is checked before each read, so a quit during one command's
    /// frames keeps the next line from being read.
    /// </summary>
    public static void Main()
    {
        Commands.Launch();
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (Commands.Clean(line).Length > 0)
            {
                // Lines that are blank or only a comment are not echoed but still go to Run.
                // Echoing the cleaned command after "> " places each command's output under it in
                // the transcript.
                Console.WriteLine("> " + Commands.Clean(line));
            }
            if (!Commands.Run(line, Console.Out))
            {
                break;
            }
        }
    }
}

/// <summary>
/// The player's commands, as the example reads them; tests drive the same ones.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Total swipe distance in pixels, covered in six equal steps of 200 / 6 ≈ 33.3 px.
    /// </summary>
    const int SwipeLength = 200;

    /// <summary>A fresh launch: the example scene loaded and its first frame run.</summary>
    public static void Launch()
    {
        // The order is reset, then screen size, then scene, then one frame, so the scene is built
        // and first updated with a 1080×1920 Screen. The assembly that holds HUD is also where
        // Call looks for types.
        EngineHost.Reset(typeof(HUD).Assembly);
        EngineHost.SetScreen(1080, 1920);
        EngineHost.LoadScene(ExampleScene.Build);
        EngineHost.Frame();
    }

    /// <summary>Runs one command line. False once the run should end: quit, or the game quit.</summary>
    public static bool Run(string line, TextWriter output)
    {
        // An empty command runs no frame. It only reports whether the game has already asked to
        // quit.
        line = Clean(line);
        if (line.Length == 0)
        {
            return !EngineHost.QuitRequested;
        }
        // The line is not empty after Clean, so words has at least one entry. rest is everything
        // after the command word, kept whole, so "key LeftArrow" and "background on" read their
        // argument from it.
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        string rest = line.Substring(words[0].Length).Trim();
        try
        {
            // Only the command word is matched case-insensitively. Arguments differ: key names and
            // swipe directions ignore case, while pinch and background need lowercase words.
            switch (words[0].ToLowerInvariant())
            {
                case "key":
                    KeyCode key;
                    // Enum.TryParse ignores case here and also takes a number, so "key 32" presses
                    // the KeyCode whose value is 32.
                    if (!Enum.TryParse(rest, true, out key))
                    {
                        output.WriteLine("no such key: " + rest);
                        break;
                    }
                    // One frame lets the game read the key press, then Settle runs frames until
                    // the ball has stopped.
                    EngineHost.PressKey(key);
                    EngineHost.Frame();
                    Settle();
                    break;
                case "swipe":
                    Swipe(rest, output);
                    break;
                case "pinch":
                    Pinch(rest, output);
                    break;
                case "tap":
                    // Coordinates are world units, not pixels. "tap 1" lacks words[2], and the
                    // IndexOutOfRangeException becomes "bad command".
                    Tap(Number(words[1]), Number(words[2]), output);
                    break;
                case "call":
                    // Every word after the target is joined into one argument, so "call
                    // HUD.SetName Big Ball" passes "Big Ball". With no extra words, a method with
                    // no parameters is sought.
                    Call(words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null, output);
                    EngineHost.Frame();
                    break;
                case "wait":
                    // The parsed number goes to EngineHost.Run as is. A word that is not a number
                    // gives "bad command".
                    EngineHost.Run(Number(words[1]));
                    break;
                case "slider":
                    // The first object in EngineHost.Objects with that name and a Slider is used,
                    // active or not. A frame runs whether or not one was found.
                    Slider slider = EngineHost.Objects.Where(g => g.name == words[1])
                        .Select(g => g.GetComponent<Slider>()).FirstOrDefault(c => c != null);
                    if (slider == null)
                    {
                        output.WriteLine("no slider " + words[1]);
                    }
                    else
                    {
                        slider.value = Number(words[2]);
                    }
                    EngineHost.Frame();
                    break;
                case "background":
                    if (rest != "on" && rest != "off")
                    {
                        output.WriteLine("background on|off");
                        break;
                    }
                    // "on" sends the game to the background (AppPause(true)), "off" brings it
                    // back.
                    EngineHost.AppPause(rest == "on");
                    EngineHost.Frame();
                    break;
                case "dialog":
                    // The rest of the line is the answer given to the open native dialog. A frame
                    // runs even when no dialog was open.
                    if (!NativeDialog.Answer(rest))
                    {
                        output.WriteLine("no dialog is open");
                    }
                    EngineHost.Frame();
                    break;
                case "notify":
                    Notify(words, output);
                    EngineHost.Frame();
                    break;
                case "show":
                    Show(output);
                    EngineHost.Frame();
                    break;
                case "prefs":
                    // Values are printed with the invariant culture, so a float such as 0.5 prints
                    // with a dot on any system.
                    foreach (var pref in EngineHost.Prefs)
                    {
                        output.WriteLine(pref.Key + " = " + Convert.ToString(pref.Value, CultureInfo.InvariantCulture));
                    }
                    EngineHost.Frame();
                    break;
                case "quit":
                    // Quit ends the run at once, without a further frame.
                    return false;
                default:
                    output.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is OverflowException)
        {
            output.WriteLine("bad command: " + line);
        }
        // False when any frame run by this command made the game ask to quit.
        return !EngineHost.QuitRequested;
    }

    /// <summary>The command without its comment and outer spaces.</summary>
    public static string Clean(string line)
    {
        // Everything from the first '#' is dropped, so "swipe up # first move" becomes "swipe up".
        // A '#' inside notify text cuts the text the same way.
        int comment = line.IndexOf('#');
        return (comment >= 0 ? line.Substring(0, comment) : line).Trim();
    }

    static float Number(string text)
    {
        // The invariant culture makes "0.5" parse the same under any system locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    // After a move's input, the frames until the ball has come to rest (a translator's or a
    // teleport's step included), so that the next command finds it still.
    static void Settle()
    {
        // At most 120 frames are run. Settle returns early once the ball is missing, inactive, or
        // neither moving nor under a translator. Instance is read again each frame because the
        // ball can change or vanish mid-move. If the ball is still moving after 120 frames, the
        // next command runs anyway.
        for (int i = 0; i < 120; i++)
        {
            CircleController ball = CircleController.Instance;
            if (ball == null || !ball.isActiveAndEnabled || !(ball.move || ball.directionTranslator))
            {
                return;
            }
            EngineHost.Frame();
        }
    }

    // One finger: Began, Moved, then Ended 200 px away 0.1 s later.
    static void Swipe(string direction, TextWriter output)
    {
        Vector2 way;
        switch (direction.ToLowerInvariant())
        {
            case "up": way = Vector2.up; break;
            case "down": way = Vector2.down; break;
            case "left": way = Vector2.left; break;
            case "right": way = Vector2.right; break;
            default:
                output.WriteLine("swipe up|down|left|right");
                return;
        }
        // The swipe starts at the screen centre, e.g. (540, 960) on the 1080×1920 screen set in
        // Launch.
        Vector2 start = new Vector2(Screen.width / 2f, Screen.height / 2f);
        Vector2 step = way * (SwipeLength / 6f);
        // Seven frames run. i = 0 is Began with zero delta at the centre, 1 to 5 are Moved, and 6
        // is Ended 200 px away. For "up" on 1080×1920 that runs from (540, 960) to (540, 1160).
        for (int i = 0; i <= 6; i++)
        {
            TouchPhase phase = i == 0 ? TouchPhase.Began : i == 6 ? TouchPhase.Ended : TouchPhase.Moved;
            EngineHost.SetTouches(Finger(0, start + step * i, i == 0 ? Vector2.zero : step, phase));
            EngineHost.Frame();
        }
        Settle();
    }

    // Two fingers on a line through the screen's centre, 10 px further apart (out) or closer (in)
    // each frame for 10 frames.
    static void Pinch(string way, TextWriter output)
    {
        if (way != "in" && way != "out")
        {
            output.WriteLine("pinch in|out");
            return;
        }
        // step is each finger's move per frame. Both fingers move, so their distance changes by 20
        // px per frame.
        float step = way == "out" ? 10 : -10;
        Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
        for (int i = 0; i <= 10; i++)
        {
            // apart is each finger's distance from the centre. For "out" it goes from 150 − 50 =
            // 100 at i = 0 to 150 + 50 = 200 at i = 10, so the fingers end 400 px apart. "in" runs
            // the other way, from 200 to 100.
            float apart = 150 + step * (i - 5);
            Vector2 moved = i == 0 ? Vector2.zero : new Vector2(step, 0);
            TouchPhase phase = i == 0 ? TouchPhase.Began : i == 10 ? TouchPhase.Ended : TouchPhase.Moved;
            // Finger 0 sits left of centre with the opposite delta of finger 1, so both move
            // outward (out) or inward (in). Both share one phase each frame. No Settle follows a
            // pinch.
            EngineHost.SetTouches(Finger(0, centre - new Vector2(apart, 0), -moved, phase),
                Finger(1, centre + new Vector2(apart, 0), moved, phase));
            EngineHost.Frame();
        }
    }

    static Touch Finger(int id, Vector2 position, Vector2 delta, TouchPhase phase)
    {
        // Fields not set here keep the default values of a new Touch.
        Touch touch = new Touch();
        touch.fingerId = id;
        touch.position = position;
        touch.deltaPosition = delta;
        touch.phase = phase;
        return touch;
    }

    // The mouse held over the world point for a frame, then released.
    static void Tap(float x, float y, TextWriter output)
    {
        // A tap uses the mouse, not a touch. The world point at z = 0 is turned into screen pixels
        // by the main camera. The button is held for one frame and released on the next, so a tap
        // always runs two frames.
        if (Camera.main == null)
        {
            output.WriteLine("no camera");
            return;
        }
        Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
        EngineHost.SetMouse(screen, true);
        EngineHost.Frame();
        EngineHost.SetMouse(screen, false);
        EngineHost.Frame();
    }

    // What a button or an animation event does: the public method on the scene's component of
    // that type (an active one first), with its argument read as the parameter's type.
    static void Call(string target, string argument, TextWriter output)
    {
        // The target splits at its last dot: "HUD.Restart" gives type "HUD" and method "Restart".
        // With no dot, both type and method names are the whole target.
        int dot = target.LastIndexOf('.');
        string typeName = dot > 0 ? target.Substring(0, dot) : target;
        string methodName = target.Substring(dot + 1);
        // The first type in the game's assembly whose short or full name matches is used, so
        // "A.B.Play" can find type A.B by its full name.
        Type type = typeof(HUD).Assembly.GetTypes().FirstOrDefault(t => t.Name == typeName || t.FullName == typeName);
        Component component = type == null ? null : Find(type);
        if (component == null)
        {
            output.WriteLine("no component " + typeName + " in the scene");
            return;
        }
        int count = argument == null ? 0 : 1;
        // Only public instance methods whose parameter count matches (0 or 1) are considered.
        // Among overloads with the same count, the first that reflection lists is used.
        MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == count);
        if (method == null)
        {
            output.WriteLine("no public method " + typeName + "." + methodName + " with " + count + " argument(s)");
            return;
        }
        // The argument is converted with the invariant culture, e.g. "1.5" to a float or "true" to
        // a bool. A FormatException from a text that does not fit reaches Run and prints "bad
        // command".
        object[] args = count == 0 ? null
            : new[] { Convert.ChangeType(argument, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
        try
        {
            // An exception thrown inside the called method is printed with its type, message and
            // stack trace. It does not end the run, and Run still runs a frame after the call.
            method.Invoke(component, args);
        }
        catch (TargetInvocationException e)
        {
            output.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            output.WriteLine(e.InnerException.StackTrace);
        }
    }

    static Component Find(Type type)
    {
        // Builds GameObject.GetComponent<T>() for a type known only at run time, from its generic
        // form with no parameters.
        MethodInfo get = typeof(GameObject).GetMethods()
            .First(m => m.Name == "GetComponent" && m.IsGenericMethodDefinition && m.GetParameters().Length == 0)
            .MakeGenericMethod(type);
        // The component on the first object active in the hierarchy, in EngineHost.Objects order,
        // is returned. Failing that, the first inactive one is returned, and null when no object
        // has the type.
        Component first = null;
        foreach (GameObject go in EngineHost.Objects)
        {
            Component c = get.Invoke(go, null) as Component;
            if (c != null && go.activeInHierarchy)
            {
                return c;
            }
            if (c != null && first == null)
            {
                first = c;
            }
        }
        return first;
    }

    // notify TEXT [KEY=VALUE...]: the words with '=' are the notification's data.
    static void Notify(string[] words, TextWriter output)
    {
        // "notify Hello there level=3" gives the text "Hello there" and the data {level: "3"}.
        // Values stay strings. A later pair with the same key overwrites the earlier one. A word
        // starting with '=' counts as text, because eq must be above 0.
        var data = new Dictionary<string, object>();
        var text = new List<string>();
        foreach (string word in words.Skip(1))
        {
            int eq = word.IndexOf('=');
            if (eq > 0)
            {
                data[word.Substring(0, eq)] = word.Substring(eq + 1);
            }
            else
            {
                text.Add(word);
            }
        }
        // Data is passed as null rather than an empty dictionary when the command has no pairs.
        if (!OneSignal.Deliver(string.Join(" ", text), data.Count > 0 ? data : null, true))
        {
            output.WriteLine("no notification handler");
        }
    }

    /// <summary>Prints the screen: the active panels, every active text, the level page, the board.</summary>
    public static void Show(TextWriter output)
    {
        // The Canvas's direct children with activeSelf set are listed as panels, even if the
        // Canvas itself is inactive. Each panel's active children that have no Text are shown in
        // brackets, e.g. "MainMenu (Play, Settings)".
        GameObject canvas = GameObject.Find("Canvas");
        if (canvas != null)
        {
            var panels = new List<string>();
            foreach (Transform panel in Children(canvas.transform).Where(t => t.gameObject.activeSelf))
            {
                var inside = Children(panel).Where(t => t.gameObject.activeSelf && t.GetComponent<Text>() == null)
                    .Select(t => t.name).ToList();
                panels.Add(panel.name + (inside.Count > 0 ? " (" + string.Join(", ", inside) + ")" : ""));
            }
            output.WriteLine("panels: " + string.Join("; ", panels));
        }
        output.WriteLine("texts:");
        // Every object active in the hierarchy with a UI Text or a TextMesh is printed. The UI
        // Text wins when an object has both. Newlines are printed as \n and a null text as "".
        foreach (GameObject go in EngineHost.Objects.Where(g => g.activeInHierarchy))
        {
            Text text = go.GetComponent<Text>();
            TextMesh mesh = go.GetComponent<TextMesh>();
            if (text != null || mesh != null)
            {
                string words = (text != null ? text.text : mesh.text) ?? "";
                output.WriteLine("  " + go.name + ": \"" + words.Replace("\n", "\\n") + "\"");
            }
        }
        HUD hud = HUD.Instance;
        if (hud != null && hud.LevelUI1_30 != null)
        {
            foreach (GameObject page in hud.LevelUI1_30.Where(p => p != null && p.activeInHierarchy))
            {
                // Buttons are the children of the page's first child, printed without their name's
                // first character. "#" is added when the LvlLockbg child is active, and "*" when
                // Star1 shows the gold star sprite. So a button named "B7" that is locked prints
                // "7#".
                var buttons = Children(page.transform.GetChild(0)).Select(b => b.name.Substring(1)
                    + (b.FindChild("LvlLockbg").gameObject.activeSelf ? "#" : "")
                    + (b.FindChild("Star1").GetComponent<Image>().sprite == hud.LvlSelGoldStar ? "*" : ""));
                output.WriteLine(page.name + " (# locked, * star): " + string.Join(" ", buttons));
            }
            if (hud.WorldPanel != null && hud.WorldPanel.activeInHierarchy)
            {
                // World 1 is always printed unlocked. WorldUnlock[i] is the lock of world i + 2,
                // so a list of [inactive, active] prints "1 2 3#".
                output.WriteLine("worlds (# locked): 1 " + string.Join(" ", hud.WorldUnlock.Select((l, i) => (i + 2) + (l.activeSelf ? "#" : ""))));
            }
        }
        ShowBoard(output);
    }

    static void ShowBoard(TextWriter output)
    {
        LevelSelection ls = LevelSelection.Instance;
        if (ls == null || ls.Level == null)
        {
            return;
        }
        // n is the first active entry of ls.Level. Nothing is printed when none is active (−1) or
        // when entry 0 is the active one.
        int n = Array.FindIndex(ls.Level, l => l != null && l.activeInHierarchy);
        if (n < 1)
        {
            return;
        }
        Transform level = ls.Level[n].transform;
        // Cells are half units: positions are doubled and rounded, so (1.5, −2) is cell (3, −4).
        // Later marks overwrite earlier ones in the same cell, so the order below sets what shows
        // on top, with the ball last.
        var grid = new Dictionary<(int x, int y), char>();
        void Mark(Vector3 p, char c)
        {
            grid[((int)Math.Round(p.x * 2), (int)Math.Round(p.y * 2))] = c;
        }
        int wallLayer = LayerMask.NameToLayer("Wall");
        foreach (GameObject go in EngineHost.Objects.Where(g => g.transform.root == level && g.activeInHierarchy))
        {
            Vector3 p = go.transform.position;
            if (go.layer == wallLayer)
            {
                // A doubled coordinate that is odd means the wall sits on a half unit. x = 1.5
                // gives 3 % 2 = 1 and so '|', while −1.5 gives −1, which Abs turns into 1. A half
                // y gives '-', and a whole position gives '#'.
                bool halfX = Math.Abs(p.x * 2 % 2) > 0.5f, halfY = Math.Abs(p.y * 2 % 2) > 0.5f;
                Mark(p, halfX ? '|' : halfY ? '-' : '#');
            }
        }
        foreach (Block block in level.GetComponentsInChildren<Block>())
        {
            // A block is drawn at its parent's position.
            Mark(block.transform.parent.position, block.tinted ? 'R' : 'W');
        }
        foreach (DirectionTranslator translator in level.GetComponentsInChildren<DirectionTranslator>())
        {
            bool used = !translator.GetComponent<SpriteRenderer>().enabled;
            // A translator whose sprite is hidden is drawn as 'x'. Otherwise moveDirection picks
            // the arrow by its value: 0 '^', 1 '<', 2 'v', 3 '>'.
            Mark(translator.transform.position, used ? 'x' : "^<v>"[(int)translator.moveDirection]);
        }
        foreach (Teleport teleport in level.GetComponentsInChildren<Teleport>())
        {
            Mark(teleport.transform.position, 'T');
        }
        // Lasers are found by tag whether active or not. An active laser is drawn as '*' over
        // anything. An inactive one is drawn as '~' only in an empty cell, so it hides nothing.
        foreach (GameObject laser in EngineHost.Objects.Where(g => g.transform.root == level && g.CompareTag("LaserHit")))
        {
            if (laser.activeInHierarchy || !grid.ContainsKey(((int)Math.Round(laser.transform.position.x * 2), (int)Math.Round(laser.transform.position.y * 2))))
            {
                Mark(laser.transform.position, laser.activeInHierarchy ? '*' : '~');
            }
        }
        GameObject ghost = HUD.Instance != null ? HUD.Instance.HintArrow : null;
        if (ghost != null && ghost.activeInHierarchy)
        {
            Mark(ghost.transform.position, 'o');
        }
        // The ball's position is read even when it is hidden, but it is marked only when active.
        Vector3 ball = ls.Player.transform.position;
        if (ls.Player.activeInHierarchy)
        {
            Mark(ball, '@');
        }
        // The camera size and ball position are printed with at most two decimals, so 5.5 prints
        // as "5.5" and 6.0 as "6".
        output.WriteLine("level " + n + ": moves left " + ls.FxdMvesCount + ", camera size "
            + Camera.main.orthographicSize.ToString("0.##", CultureInfo.InvariantCulture) + ", ball "
            + (ls.Player.activeInHierarchy ? "at " + ball.x.ToString("0.##", CultureInfo.InvariantCulture) + ","
            + ball.y.ToString("0.##", CultureInfo.InvariantCulture) : "hidden")
            + "  (R red, W white, # | - wall, ^ < v > translator, x used, T teleport, * laser on, ~ off, @ ball, o hint ball)");
        // Rows run from the highest y down, so the top of the level is printed first. Each row
        // covers the full x range of all marks and drops its trailing spaces.
        int left = grid.Keys.Min(k => k.x), right = grid.Keys.Max(k => k.x);
        for (int y = grid.Keys.Max(k => k.y); y >= grid.Keys.Min(k => k.y); y--)
        {
            var row = new StringBuilder("  ");
            for (int x = left; x <= right; x++)
            {
                char c;
                row.Append(grid.TryGetValue((x, y), out c) ? c : ' ');
            }
            output.WriteLine(row.ToString().TrimEnd());
        }
    }

    /// <summary>
    /// Yields the direct children lazily, in index order. Grandchildren are not included.
    /// </summary>
    static IEnumerable<Transform> Children(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            yield return parent.GetChild(i);
        }
    }
}
