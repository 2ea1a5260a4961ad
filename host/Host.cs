/*
 * Drives the game from a text console. Start passes the promotion server's URLs into the game,
 * registers both scenes, loads the first one and runs a frame, so the menu exists before any
 * input. Main reads one command per line. Do captures everything a command prints by swapping
 * Console.Out, and Run turns the first word into an input, a button press, a message or a static
 * assignment, then advances one frame so the effect shows. The static running flag ends the loop
 * on quit or when Application.quitting fires.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part: registers the two scenes, loads FPS_Menu, then takes a player's actions as
/// typed lines and shows the screen as text.
/// </summary>
public static class Host
{
    static bool running;

    /// <summary>Keeps PlayerPrefs in prefsFile (null: the default file) and serves promotions on port (0: any).</summary>
    public static void Start(string prefsFile, int port)
    {
        if (prefsFile != null) PlayerPrefs.file = prefsFile;
        string server = PromoServer.Start(port);
        // Both URLs must be set before the scene load below, because MenuScene.Build copies
        // ratingUrl into the Rating component while it builds.
        GetSplashLink.mainServerUrl = server + "moregames.plist";
        MenuScene.ratingUrl = server + "rating.plist";
        SceneManager.Register("FPS_Menu", MenuScene.Build);
        SceneManager.Register("GamePlay", PlayScene.Build);
        Application.quitting += () => running = false;
        SceneManager.LoadScene(0);
        // Engine.Frame performs a pending scene load at its end and then runs one more frame, so
        // after this call the menu's Awake, OnEnable and Start have run.
        Engine.Frame();
        running = true;
    }

    static void Main()
    {
        Start(null, int.TryParse(Environment.GetEnvironmentVariable("PROMO_PORT"), out int port) ? port : 8780);
        Console.Write(Look());
        while (running && Console.ReadLine() is string line) Console.Write(Do(line));
    }

    public static string Look() => FormattableString.Invariant(
        $"== {SceneManager.GetActiveScene().name} | language {LocalizationManager.CurrentLanguage} | volume {AudioListener.volume} | time x{Time.timeScale}\n") + Engine.Screen();

    /// <summary>Carries out one command and returns what it printed.</summary>
    public static string Do(string line)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try { Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
        catch (Exception e) { Console.WriteLine("cannot do '" + line + "': " + e.Message); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static void Run(string[] w)
    {
        if (w.Length == 0) return;
        // Find only sees objects that are active and not destroyed, so a button on a hidden panel
        // cannot be targeted.
        var target = w.Length > 1 ? GameObject.Find(w[1]) : null;
        if (target == null && (w[0] is "send" or "slide" or "move"))
        {
            Console.WriteLine("no active object " + w[1]);
            return;
        }
        switch (w[0])
        {
            case "look": Console.Write(Look()); return;
            case "quit": running = false; return;
            case "wait":
                // Seconds become whole frames of Engine.step: 'wait 1' runs 30 frames and 'wait
                // 0.3' runs 9. Time.timeScale changes how much game time each frame adds, not how
                // many frames run.
                for (int i = (int)Math.Round(F(w[1]) / Engine.step); i > 0; i--) Engine.Frame();
                return;
            case "click":
                var button = target?.GetComponent<Button>();
                // A disabled or non-interactable Button falls through to an OnGUI label of the
                // same name, which the next frame's OnGUI pass sees through GUILayout.click.
                if (button != null && button.enabled && button.interactable) button.onClick.Invoke();
                else if (GUILayout.Shows(w[1])) GUILayout.click = w[1];
                else Console.WriteLine("no button " + w[1] + " to press");
                break;
            case "send": target.SendMessage(w[2], w.Length > 3 ? w[3] : null); break;
            case "slide":
                if (target.GetComponent<Slider>() is Slider slider) slider.value = F(w[2]);
                else target.GetComponent<Dropdown>().value = int.Parse(w[2]);
                break;
            case "move": target.transform.position = new Vector3(F(w[2]), F(w[3]), F(w[4])); break;
            case "tap": Input.touches = new[] { new Touch { position = new Vector2(F(w[1]), F(w[2])), phase = TouchPhase.Began } }; break;
            case "mouse": Input.mousePosition = new Vector3(F(w[1]), F(w[2]), 0); break;
            case "key": Input.pressed.Add(Enum.Parse<KeyCode>(w[1], true)); break;
            case "set": Set(w[1], w[2]); break;
            default: Console.WriteLine("unknown command " + w[0]); return;
        }
        // Only commands that reach here advance a frame; look, quit, wait and unknown words return
        // first. The frame also clears touches and pressed keys, so tap and key last exactly one
        // frame.
        Engine.Frame();
    }

    /// <summary>Sets a public static of the game or of a stand-in, such as GlobalConstant.totalKill.</summary>
    static void Set(string member, string value)
    {
        int dot = member.LastIndexOf('.');
        // The type is matched by simple name in the game's assembly and the engine's. First throws
        // when nothing matches, and a member with no dot makes Substring throw; Do reports both.
        var type = new[] { typeof(GamePlay).Assembly, typeof(Engine).Assembly }.SelectMany(a => a.GetTypes())
            .First(t => t.Name == member.Substring(0, dot));
        var field = type.GetField(member.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static);
        var property = field == null ? type.GetProperty(member.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static) : null;
        var kind = field?.FieldType ?? property.PropertyType;
        object v = kind.IsEnum ? Enum.Parse(kind, value, true) : Convert.ChangeType(value, kind, CultureInfo.InvariantCulture);
        if (field != null) field.SetValue(null, v); else property.SetValue(null, v);
    }
}
