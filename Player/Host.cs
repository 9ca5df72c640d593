/*
 * Drives the game from typed commands instead of a device. Boot loads title data from a JSON file,
 * copies the real-money prices into StoreListing, then calls Launch, which clears input state,
 * registers the two scene builders and loads scene 0. Execute splits a line into words and turns
 * it into a button click, a hold press or release, a swipe, a tilt, a key, an axis or a trigger
 * call on live objects, then advances one frame. Find locates objects by the end of their
 * hierarchy path, and PrintScreen walks the root views to report what is visible and audible.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using PlayFab;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads the title server and the stores, starts scene 0, runs the player loop and carries out the
/// typed commands that stand for a player's fingers and the physics.
/// </summary>
public static class Host
{
    /// <summary>
    /// Execute appends this to its message for an unknown command, so the command names here have
    /// to match its case labels.
    /// </summary>
    public const string Help =
        "Commands: click <button> | press <hold button> | release <hold button> | swipe left|right|up|down | tilt <x> <y> |\n" +
        "  key <F|Keypad8|Keypad2> down|up | axis <Vertical|Horizontal> <value> | trigger <object> <object> | wait <secs> | screen | quit\n" +
        "A name may be a path's end, such as settingsPanelController/returnButton.";

    /// <summary>A fresh title server and store listing, then a launch.</summary>
    public static void Boot(string connectionCheckURL = null, string titleDataFile = null)
    {
        // With no file given, TitleData.json next to the executable is read.
        PlayFabClientAPI.LoadTitle(titleDataFile ?? System.IO.Path.Combine(AppContext.BaseDirectory, "TitleData.json"));
        // Clearing first means a second Boot keeps no price for an item that has left the catalog.
        StoreListing.prices.Clear();
        // Only items that carry an RM price are listed. The price is in hundredths, so 199 becomes
        // 1.99m through the decimal division.
        foreach (var item in PlayFabClientAPI.TitleCatalog.Where(item => item.VirtualCurrencyPrices.ContainsKey(CurrencyCode.RM.ToString())))
        {
            StoreListing.prices[item.ItemId] = item.VirtualCurrencyPrices[CurrencyCode.RM.ToString()] / 100m;
        }
        Launch(connectionCheckURL);
    }

    /// <summary>A launch of the app, while the title server keeps running: input and assets afresh, scene 0 loaded.</summary>
    public static void Launch(string connectionCheckURL = null)
    {
        // Held keys, axes and tilt from an earlier run are wiped; otherwise a key left down would
        // keep steering after a relaunch.
        Input.axes.Clear();
        Input.keys.Clear();
        Input.acceleration = new Vector3();
        Resources.UnloadUnusedAssets();
        if (connectionCheckURL != null)
        {
            // The override persists in the config, so a later Launch without a URL keeps the one
            // set before.
            Config.Instance.connectionCheckURL = connectionCheckURL;
        }
        // Scene indices follow the order of these Adds: 0 is the load screen and 1 the game.
        SceneManager.scenes.Clear();
        SceneManager.scenes.Add(Scenes.LoadScreen);
        SceneManager.scenes.Add(Scenes.Game);
        SceneManager.LoadScene(0);
    }

    /// <summary>Carries out one command and runs a frame after it; false once asked to quit.</summary>
    public static bool Execute(string line, TextWriter output)
    {
        // Empty entries are dropped, so extra spaces don't matter. A blank line does nothing and
        // returns true.
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        // A missing word throws ArgumentException, which the catch prints as a short message
        // without a stack trace.
        string Arg(int i) => words.Length > i ? words[i] : throw new ArgumentException("'" + words[0] + "' wants more");
        // Invariant culture makes "0.5" parse the same under any locale. A bad number throws
        // FormatException, which is not an ArgumentException, so its full text is printed.
        float Number(int i) => float.Parse(Arg(i), CultureInfo.InvariantCulture);
        try
        {
            switch (words[0])
            {
                case "quit":
                    return false;
                // screen and wait return here and skip the frame at the end: wait already runs the
                // loop, and printing changes nothing.
                case "screen":
                    PrintScreen(output);
                    return true;
                case "wait":
                    PlayerLoop.Run(Number(1));
                    return true;
                case "click":
                    Find<Button>(Arg(1)).onClick.Invoke();
                    break;
                case "press":
                    // press leaves inputValue at 1 until a release or a Hide.
                    Find<ButtonController>(Arg(1)).OnPointerDown(new PointerEventData());
                    break;
                case "release":
                    Find<ButtonController>(Arg(1)).OnPointerUp(new PointerEventData());
                    break;
                case "swipe":
                    // The empty name matches every active swipe panel, so exactly one must be
                    // active.
                    var swipe = Find<SwipePanelController>("");
                    // The parse ignores case. Any parsed direction other than left, right or up
                    // falls to the downward end, 200 units along its axis.
                    var end = (Direction) Enum.Parse(typeof(Direction), Arg(1), true) switch
                    {
                        Direction.Left => new Vector2(-200, 0),
                        Direction.Right => new Vector2(200, 0),
                        Direction.Up => new Vector2(0, 200),
                        _ => new Vector2(0, -200)
                    };
                    swipe.OnBeginDrag(new PointerEventData());
                    swipe.OnEndDrag(new PointerEventData { position = end });
                    break;
                case "tilt":
                    Input.acceleration = new Vector3(Number(1), Number(2), 0f);
                    break;
                case "key":
                    var key = (KeyCode) Enum.Parse(typeof(KeyCode), Arg(1), true);
                    // Any second word other than "down" releases the key.
                    if (Arg(2) == "down") Input.keys.Add(key); else Input.keys.Remove(key);
                    break;
                case "axis":
                    Input.axes[Arg(1)] = Number(2);
                    break;
                case "trigger":
                    // Each object receives OnTriggerEnter with the other's Collider, as both sides
                    // of a physics contact would.
                    var first = Find<Transform>(Arg(1)).gameObject;
                    var second = Find<Transform>(Arg(2)).gameObject;
                    PlayerLoop.SendMessage(first, "OnTriggerEnter", second.GetComponent<Collider>());
                    PlayerLoop.SendMessage(second, "OnTriggerEnter", first.GetComponent<Collider>());
                    break;
                default:
                    throw new ArgumentException("Unknown command '" + words[0] + "'. " + Help);
            }
            // One frame after each state-changing command lets Update-driven effects show before
            // the next command.
            PlayerLoop.Frame();
        }
        catch (Exception e)
        {
            // As in the engine, a fault in what a tap runs is reported and the game goes on.
            output.WriteLine(e is ArgumentException ? e.Message : e.ToString());
        }
        // Errors are reported but never end the session; only quit returns false.
        return true;
    }

    /// <summary>The active component of that type whose object's path ends with the name.</summary>
    public static T Find<T>(string name) where T : Component
    {
        // The match is against "/" plus the full path, so "returnButton" matches "a/returnButton"
        // but not "a/myreturnButton".
        var found = UnityEngine.Object.FindObjectsOfType<T>()
            .Where(c => c.gameObject.activeInHierarchy && (name == "" || ("/" + Path(c.transform)).EndsWith("/" + name)))
            .ToArray();
        // Zero or several matches throw, and the candidates are listed so a longer path can be
        // given.
        return found.Length == 1 ? found[0] : throw new ArgumentException(found.Length == 0
            ? "Nothing active called '" + name + "'"
            : "'" + name + "' could be " + string.Join(", ", found.Select(c => Path(c.transform))));
    }

    /// <summary>
    /// Builds the path from the root down, for example "ViewController/settingsPanelController".
    /// </summary>
    static string Path(Transform transform) => transform.parent == null ? transform.name : Path(transform.parent) + "/" + transform.name;

    /// <summary>The shown screens and panels with their texts and buttons, then the coins, the level and the audio.</summary>
    public static void PrintScreen(TextWriter output)
    {
        // Screens are the direct children of parentless objects that carry a ViewController or
        // LoadScreenController.
        var roots = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null && (t.GetComponent<ViewController>() || t.GetComponent<LoadScreenController>()));
        foreach (Transform screen in roots.SelectMany(root => root.Cast<Transform>()).Where(t => t.gameObject.activeSelf))
        {
            output.WriteLine("[" + screen.name + "]");
            PrintWidgets(screen, screen, output);
        }
        var gameController = UnityEngine.Object.FindObjectOfType<GameController>();
        // The game can still be null, for example on the load screen; then the coins and level
        // lines are skipped.
        var game = gameController ? gameController.game : null;
        if (game != null)
        {
            output.WriteLine("coins: " + game.player.coins.value);
        }
        if (game != null && gameController.viewController.levelScreenController.gameObject.activeSelf)
        {
            var vehicle = game.level.vehicle;
            var speed = gameController.levelController.vehiclesController.CurrentVehicle.GetComponent<RCC_CarControllerV3>().speed;
            // The {n:0} formats round the floats to whole numbers.
            output.WriteLine(string.Format(CultureInfo.InvariantCulture, "level: {0} {1} {2}, speed {3:0}, energy {4:0}/{5:0}, boost {6:0}/{7:0}, coins {8}, overspeed {9}",
                game.level.stageType, game.level.gameMode, game.level.vehicleType, speed, vehicle.energy.value, vehicle.energy.maxValue,
                vehicle.boost.value, vehicle.boost.maxValue, vehicle.coins.value, vehicle.overSpeedCoins));
        }
        foreach (var source in UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(s => s.isPlaying))
        {
            output.WriteLine("audio: " + source.clip.name + (source.loop ? " looping" : "") + (source.mute ? " (muted)" : ""));
        }
    }

    static void PrintWidgets(Transform screen, Transform parent, TextWriter output)
    {
        foreach (Transform child in parent)
        {
            // An inactive child is skipped together with its whole subtree.
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            // The path is made relative to the screen:
            // "levelScreenController/coinsPanel/coinsValueText" prints as
            // "coinsPanel/coinsValueText".
            string path = Path(child).Substring(Path(screen).Length + 1);
            if (child.GetComponent<Text>() is Text text && text.text != "")
            {
                output.WriteLine("  " + path + ": \"" + text.text + "\"");
            }
            if (child.GetComponent<Button>())
            {
                output.WriteLine("  [" + path + "]");
            }
            // A hold button prints in parentheses, with "held" while inputValue is above 0. A
            // child with several such components prints several lines.
            if (child.GetComponent<ButtonController>() is ButtonController hold)
            {
                output.WriteLine("  (" + path + (hold.inputValue > 0 ? " held)" : ")"));
            }
            PrintWidgets(screen, child, output);
        }
    }
}
