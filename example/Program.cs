// The example host: loads the main game's first scene through the engine stand-in and runs it by typed
// commands, one a line on standard input (see "## Example host" in README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const string Usage = "commands: frames N | key KEY | tap X Y | hold X Y | release | focus 0|1 | background 0|1"
        + " | call OBJECT COMPONENT.METHOD [ARG] | show | quit";

    public static void Main()
    {
        // Reset comes before registering and loading, so each run starts from a fresh host; one
        // frame then runs so the first printed state already shows the scene after its first
        // frame.
        Host.Reset();
        Scenes.Register();
        Host.LoadScene("SpeedySpace");
        Host.Frame();
        Show();
        string line;
        // The loop ends on end of input or once the game has recorded a quit, even partway through
        // a "frames" command.
        while (Records.Quits == 0 && (line = Console.ReadLine()) != null)
        {
            // A null separator splits on any whitespace, and RemoveEmptyEntries lets repeated
            // spaces through, so a blank line gives no words and is skipped.
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            Console.WriteLine("> " + string.Join(" ", words));
            try
            {
                switch (words[0])
                {
                    // Only "frames" reports Text changes frame by frame; every other input command
                    // runs a single Frame and is judged by the Show that follows.
                    case "frames": Frames(int.Parse(words[1], CultureInfo.InvariantCulture)); break;
                    // The key name is matched ignoring case, so "key space" gives KeyCode.Space;
                    // an unknown name throws ArgumentException, which is caught below.
                    case "key": Host.PressKey(Enum.Parse<KeyCode>(words[1], true)); Frame(); break;
                    case "tap": Host.Tap(new Vector2(Number(words[1]), Number(words[2]))); Frame(); break;
                    case "hold": Host.HoldMouse(new Vector2(Number(words[1]), Number(words[2]))); Frame(); break;
                    case "release": Host.ReleaseMouse(); Frame(); break;
                    case "focus": Host.SetFocus(Flag(words[1])); Frame(); break;
                    case "background": Host.SetPaused(Flag(words[1])); Frame(); break;
                    // Words from the fourth on are joined back with single spaces, so "call A B.C
                    // x   y" passes "x y".
                    case "call": Call(words[1], words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null); break;
                    case "show": break;
                    // Quitting returns before Show, so nothing more is printed.
                    case "quit": return;
                    // An unknown command prints the usage, and continue skips Show.
                    default: Console.WriteLine(Usage); continue;
                }
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException
                                      || e is InvalidCastException || e is OverflowException)
            {
                // A missing word (IndexOutOfRange) or an unparsable number, enum or flag lands
                // here; Show is skipped, and any other exception still propagates.
                Console.WriteLine("bad command (" + e.Message + "); " + Usage);
                continue;
            }
            Show();
        }
    }

    /// <summary>Runs one frame; when it swaps the scene, the new scene's first frame runs too, as at start.</summary>
    static void Frame()
    {
        // A change in SceneLoads across Host.Frame means that frame loaded a scene.
        int loads = Host.SceneLoads;
        Host.Frame();
        if (Host.SceneLoads != loads)
            Host.Frame();
    }

    /// <summary>Runs frames, printing each change of a Text that does not redraw every frame (the pause
    /// countdown, warnings, death screen) as it happens; a scene that the last frame loads gets its first frame.</summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count && Records.Quits == 0; i++)
        {
            int loads = Host.SceneLoads;
            Host.Frame();
            Watch(true);
            // Raising count adds one more pass: "frames 3" whose third frame loads a scene runs
            // four frames, and a load on that extra frame extends it again.
            if (i == count - 1 && Host.SceneLoads != loads)
                count++;
        }
    }

    /// <summary>
    /// Reference equality keeps each Text its own key, even after the object is destroyed.
    /// </summary>
    static Dictionary<Text, string> seen = new Dictionary<Text, string>(ReferenceEqualityComparer.Instance);

    static void Watch(bool print)
    {
        // A destroyed Text compares equal to null under Unity's overload; one in seen means the
        // scene was swapped, so a single "loaded" line replaces a line per Text.
        bool swapped = seen.Keys.Any(t => t == null);
        Dictionary<Text, string> now = new Dictionary<Text, string>(ReferenceEqualityComparer.Instance);
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            if (text.enabled && text.GetComponent<SetStatPropToText>() == null && text.GetComponent<PropToText>() == null)
                now[text] = text.text;
        string at = "  frame " + Time.frameCount + ": ";
        if (print && swapped)
            Console.WriteLine(at + "scene " + SceneManager.GetActiveScene().name + " loaded");
        else if (print)
        {
            foreach (KeyValuePair<Text, string> pair in now)
                if (!seen.TryGetValue(pair.Key, out string old) || old != pair.Value)
                    Console.WriteLine(at + pair.Key.name + ": " + pair.Value.Replace("\r", "").Replace("\n", " / "));
            // A Text that was seen last time but is no longer found or enabled prints as hidden.
            foreach (Text text in seen.Keys)
                if (!now.ContainsKey(text))
                    Console.WriteLine(at + text.name + " hidden");
        }
        // The new snapshot becomes the baseline, so the next frame reports only later changes.
        seen = now;
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// "0" gives false and any other integer true; a non-integer throws FormatException.
    /// </summary>
    static bool Flag(string s) { return int.Parse(s, CultureInfo.InvariantCulture) != 0; }

    /// <summary>Calls a public method of a named object's component, as a UI button does.</summary>
    static void Call(string objectName, string target, string arg)
    {
        GameObject go = Host.Find(objectName);
        // The last dot splits the component from the method; dot < 1 means there is no dot or it
        // is the first character, which the next line treats as no component.
        int dot = target.LastIndexOf('.');
        Component component = go == null || dot < 1 ? null : go.GetComponent(target.Substring(0, dot));
        if (component == null)
        {
            Console.WriteLine("no object " + objectName + " with component " + (dot < 1 ? target : target.Substring(0, dot)));
            return;
        }
        string name = target.Substring(dot + 1);
        // The first public instance method with that name and arity wins: no parameters without an
        // argument, exactly one with it.
        MethodInfo method = component.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == (arg == null ? 0 : 1));
        if (method == null)
        {
            Console.WriteLine("no public method " + name + (arg == null ? "()" : "(one argument)") + " on " + component.GetType().Name);
            return;
        }
        object[] args = null;
        if (arg != null)
        {
            Type type = method.GetParameters()[0].ParameterType;
            // Enums parse ignoring case; anything else goes through Convert.ChangeType, so "2.5"
            // becomes 2.5f for a float parameter, and a failure is caught in Main.
            args = new[] { type.IsEnum ? Enum.Parse(type, arg, true) : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture) };
        }
        // Exceptions thrown inside the invoked method come wrapped, and only the inner one is
        // printed; Main still shows the state afterwards.
        try { method.Invoke(component, args); }
        catch (TargetInvocationException e) { Console.WriteLine("Exception: " + e.InnerException); }
    }

    /// <summary>The music tracks' volumes (without drums / with drums) and whether their low-pass filters are on.</summary>
    static string Music()
    {
        // Without a MusicManger, as in ResearchMenu, the music part is left out.
        MusicManger m = UnityEngine.Object.FindObjectOfType<MusicManger>();
        return m == null ? "" : " music=" + m.withOUTDrums.volume.ToString("0.00", CultureInfo.InvariantCulture) + "/"
            + m.withDrums.volume.ToString("0.00", CultureInfo.InvariantCulture) + (m.withDrums.GetComponent<AudioLowPassFilter>().enabled ? " low-pass" : "");
    }

    /// <summary>The state after a command: frame, time, run state, stats and every active Text.</summary>
    static void Show()
    {
        GameManagerSpacy gm = GameManagerSpacy.gameManager;
        // live is false when no manager or stats exist, and those fields print "-".
        bool live = gm != null && gm.playerStats != null;
        string F(float v) => v.ToString("0.0", CultureInfo.InvariantCulture);
        Console.WriteLine("[" + SceneManager.GetActiveScene().name + "] frame " + Time.frameCount + " time " + F(Time.time)
            + " paused=" + (Time.timeScale == 0) + " started=" + (live && gm.gameStarted) + " dead=" + (live && gm.GetPlayerDead())
            + " distance=" + (live ? F(gm.playerStats["distance"]) : "-")
            + " best=" + F(PlayerPrefs.GetFloat("maxDistance")) + " coins=" + PlayerPrefs.GetInt("coins")
            + " energy=" + (live ? F(gm.playerStats["energy"]) : "-") + " volume=" + F(AudioListener.volume) + Music());
        // Continuation lines are indented by the name's length plus 4 to line up after "  name: ",
        // so a Text named GameOver indents them 12 spaces.
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            if (text.enabled)
                Console.WriteLine("  " + text.name + ": " + text.text.Replace("\r", "").Replace("\n", "\n" + new string(' ', text.name.Length + 4)));
        // Watch(false) records what was just printed, so a following "frames" reports only new
        // changes.
        Watch(false);
    }
}
