/*
 * Chooses a screen by the first argument, builds its objects and components through Make and
 * Click, and keeps a closure that reads their state back as one line of text. Every screen builder
 * starts with Host.Clear, so only the new screen's behaviours get frames. Adding a behaviour runs
 * its Awake at once, while Start waits for the first frame. Lines read from standard input then
 * become frames until input ends. "helpers" instead prints one scale and one tint check, and runs
 * no frame at all.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: builds a screen's objects as its scene would hold them, then runs a frame of
/// one second for each line of input, naming the keys down in it, and prints what a player sees.
/// </summary>
public static class Example
{
    public static void Main(string[] args)
    {
        // Each screen case assigns show, and helpers and default return before the loop, which is
        // the only place that reads it.
        Func<string> show;
        // With no arguments FirstOrDefault gives null, which falls through to the usage message.
        switch (args.FirstOrDefault())
        {
            case "game":
                CursorGame game = Game();
                GameManager manager = game.game;
                // The booster named is the one whose position equals the bar cursor's exactly;
                // First throws when the cursor is shown but sits on none of them.
                show = () => (game.cur.activeSelf ? "bar on " + game.bs.First(b => Vector3.Distance(b.transform.position, game.cur.transform.position) == 0).name : "bar hidden")
                    + (manager.cur.gameObject.activeSelf ? $", aim at {manager.cur.position}" : ", no aim")
                    + ", left: " + string.Join(" ", game.bs.Select(b => b._number.Number))
                    + (manager.pausePopup.activeSelf ? ", pause popup" : "")
                    + (manager.shopPopup.activeSelf ? ", shop popup" : "");
                break;
            case "map":
                CursorMap map = Map();
                MapSelectionScript popup = MapSelectionScript.instance;
                // level holds a zero-based index, so index 6 prints as level 7, matching the names
                // Map gives its buttons.
                show = () => (map.cur.activeSelf ? $"map cursor on {map.now.name} at {map.cur.transform.position}" : "map cursor hidden")
                    + $", map at {MapScript.instance.transform.position}"
                    + (popup.popup.activeSelf ? $", popup of level {popup.level + 1}, pointer at {popup.cur.transform.position}" : "");
                break;
            case "menu":
                MoveCursor pointer = Menu();
                show = () => $"pointer at {pointer.transform.position}, {EventSystem.current.currentSelectedGameObject?.name} selected";
                break;
            case "helpers":
                // Width and height come from the second and third arguments; a missing one or a
                // non-number throws before anything is built.
                Helpers(int.Parse(args[1]), int.Parse(args[2]));
                return;
            default:
                Console.WriteLine("usage: dotnet run --project example -- game|map|menu|helpers W H");
                return;
        }
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var keys = new List<KeyCode>();
            // Empty entries are dropped, so an empty line still runs a frame with no keys down and
            // simply lets one second pass.
            foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                // Enum.TryParse also accepts a plain number, so "10" gives (KeyCode)10 even though
                // no member has that value; the match is case-sensitive, so "y" is rejected.
                if (Enum.TryParse(word, out KeyCode key))
                {
                    keys.Add(key);
                }
                else
                {
                    Console.WriteLine($"no key {word}");
                }
            }
            // Each line is one frame with deltaTime 1, and its keys count as down for that frame
            // only.
            Host.Frame(1, keys.ToArray());
            // show runs after the frame, so it reports what that frame's Start and Update calls
            // left behind.
            Console.WriteLine(show());
        }
    }

    /// <summary>
    /// A level: four boosters with 1, 2, 3 and 2 left, three footholds under map's child 1's child
    /// 1, and three deploy points, hidden.
    /// </summary>
    public static CursorGame Game()
    {
        Host.Clear();
        Application.loadedLevelName = "GameScene";
        // Adding GameManager runs its Awake, which sets SimpleSingleton<GameManager>.Instance, the
        // manager that Booster.OnTouchPressed reaches.
        GameManager manager = Make("game manager", 0, 0).AddComponent<GameManager>();
        manager.cur = Make("aim icon", 0, 0, null, false).transform;
        manager.marker = Make("highlight", 0, 0, null, false);
        manager.pausePopup = Make("pause popup", 0, 0, null, false);
        manager.shopPopup = Make("shop popup", 0, 0, null, false);
        // The hidden deploy parent sits at (0, 6); its children below land at (-3, 6), (0, 6) and
        // (3, 6), set as world positions because Make places an object before parenting it.
        manager.deploy = Make("deploy points", 0, 6, null, false);
        GameObject map = Make("map", 0, 0);
        Make("background", 0, 0, map.transform);
        // The order of these Make calls fixes the child indexes: background is map's child 0 and
        // level its child 1, while walls is level's child 0 and board its child 1.
        Transform level = Make("level", 0, 0, map.transform).transform;
        Make("walls", 0, 0, level);
        manager.board = Make("board", 0, 0, level);
        for (int i = 0; i < 3; i++)
        {
            // Footholds land at x 0, 2 and 4 on y 0; OnBoosterTouchEnded accepts a release within
            // one unit of any of them.
            Make("foothold " + i, 2 * i, 0, manager.board.transform).AddComponent<Foothold>();
            Make("deploy point " + i, 3 * i - 3, 6, manager.deploy.transform);
        }
        CursorGame game = Make("cursor game", 0, 0).AddComponent<CursorGame>();
        game.game = manager;
        game.map = map;
        game.mapO = manager.deploy;
        game.mapout = new List<Transform>();
        game.cur = Make("bar cursor", 0, 0, null, false);
        game.bs = new Booster[4];
        for (int i = 0; i < 4; i++)
        {
            // Boosters stand at x 0, 2, 4 and 6 on y -6, outside the map.
            GameObject booster = Make("booster " + i, 2 * i, -6);
            game.bs[i] = booster.AddComponent<Booster>();
            game.bs[i]._number = booster.AddComponent<NumberLabel>();
            game.bs[i]._number.Number = new[] { 1, 2, 3, 2 }[i];
        }
        return game;
    }

    /// <summary>
    /// The level map: eight levels 2 units apart, the first seven unlocked, and the level popup,
    /// hidden, with a Play button and its pointer.
    /// </summary>
    public static CursorMap Map()
    {
        Host.Clear();
        Application.loadedLevelName = "MapSelectionScene";
        MapSelectionScript selection = Make("map selection", 0, 0).AddComponent<MapSelectionScript>();
        selection.popup = Make("level popup", 0, 0, null, false);
        // The listener reads selection.level at click time, so it names whichever level's popup
        // was opened last, counted from one.
        Button play = Click("play", 0, -2, selection.popup.transform, () => "play level " + (selection.level + 1));
        // The pointer starts hidden inside the hidden popup; OpenMapInfoPopup shows it together
        // with the popup.
        selection.cur = Make("popup pointer", 0, 0, selection.popup.transform, false).AddComponent<MoveCursor>();
        selection.cur.startBtn = play.gameObject;
        Transform levels = Make("map", 0, 0).AddComponent<MapScript>().transform;
        for (int i = 0; i < 8; i++)
        {
            // Levels land at x 0 to 14, and i < 7 unlocks levels 1 to 7, so MapScript.Start finds
            // index 6 as the last unlocked one.
            Make("level " + (i + 1), 2 * i, 0, levels).AddComponent<MapButton>().Unlocked = i < 7;
        }
        // CursorMap is added after MapScript, but every Awake runs at AddComponent, so all of them
        // have run before the first frame's Start calls.
        CursorMap map = Make("cursor map", 0, 0).AddComponent<CursorMap>();
        map.cur = Make("map cursor", 0, 0);
        map.back = Click("back", -6, 6, null, () => "back to the menu");
        map.play = play;
        return map;
    }

    /// <summary>
    /// Builds the menu screen from a pointer and two buttons, start at (0, 2) and back at (0, -2).
    /// </summary>
    public static MoveCursor Menu()
    {
        Host.Clear();
        Application.loadedLevelName = "MenuScene";
        MoveCursor pointer = Make("pointer", 0, 0).AddComponent<MoveCursor>();
        pointer.startBtn = Click("start", 0, 2, null, () => "start the game").gameObject;
        pointer.backBtn = Click("back", 0, -2, null, () => "back").gameObject;
        return pointer;
    }

    static void Helpers(int width, int height)
    {
        // Camera and Renderer are plain components, not behaviours, so they never enter Host's
        // list and need no Host.Clear.
        Camera.main = Make("camera", 0, 0).AddComponent<Camera>();
        // A size of 9.6 makes CameraHelper.GetHeight 19.2; with 1536 by 2048 the aspect of 0.75
        // makes the width 14.4.
        Camera.main.orthographicSize = 9.6f;
        Camera.main.aspect = (float)width / height;
        Console.WriteLine($"scale {ResolutionHelper.GetScale()}");
        foreach (bool playing in new[] { true, false })
        {
            // isPlaying is static and stays false after the loop.
            Application.isPlaying = playing;
            Renderer renderer = Make("renderer", 0, 0).AddComponent<Renderer>();
            renderer.sharedMaterial = new Material();
            renderer.SetColor(new Color { r = 1, a = 1 });
            renderer.SetTexture(new Texture());
            // A shared material that gained no texture means SetTexture went to the renderer's own
            // copy; the color set earlier is not checked here.
            Console.WriteLine($"playing {playing}: shared material {(renderer.sharedMaterial.mainTexture == null ? "unchanged" : "tinted")}");
        }
    }

    /// <summary>
    /// Position is set before parenting, so x and y are world coordinates, and a fresh object has
    /// no children for the position setter to move.
    /// </summary>
    static GameObject Make(string name, float x, float y, Transform parent = null, bool active = true)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y, 0);
        if (parent != null)
        {
            made.transform.SetParent(parent);
        }
        // Active state is set last; components added afterwards still get Awake at once, because
        // Host.Add calls it whatever the object's state.
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// A button that prints what its click would do, as the scene's click wiring would.
    /// </summary>
    static Button Click(string name, float x, float y, Transform parent, Func<string> does)
    {
        Button button = Make(name, x, y, parent).AddComponent<Button>();
        // does runs at click time, not when the button is made.
        button.onClick.AddListener(() => Console.WriteLine($"{name} clicked: {does()}"));
        return button;
    }
}
