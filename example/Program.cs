// The host's part: the program that a user starts. It builds a scene, runs the engine's frames and
// turns typed lines into what the touch screen and the room would do, printing the screen after
// each line. The player's log (Debug.Log) goes to standard error.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Multiplayer;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each screen prints only the messages sent since the previous screen; sentShown holds how many of
/// Room.sent are already printed.
/// </summary>
public static class Host
{
    const string usage = "usage: offline | online SEAT NAME NAME [NAME]  (seats 0..2)";
    static int sentShown;

    public static void Main(string[] args)
    {
        // A null screen means the arguments matched neither form, so the usage goes to standard
        // error and the program exits with code 2.
        string screen = Start(args);
        if (screen == null)
        {
            Console.Error.WriteLine(usage);
            Environment.Exit(2);
        }
        Console.Write(screen);
        string line;
        // Each input line is echoed with "> " before its result, so standard output reads as a
        // transcript; the loop ends when ReadLine returns null at the end of input.
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.Write(Execute(line));
        }
    }

    /// <summary>
    /// Builds the scene that the arguments name and runs its first frame; null for other arguments.
    /// </summary>
    public static string Start(params string[] args)
    {
        int seat;
        if (args.Length == 1 && args[0] == "offline")
        {
            Scenes.Offline();
        }
        else if (args.Length >= 4 && args.Length <= 5 && args[0] == "online" && int.TryParse(args[1], out seat) && seat >= 0 && seat < args.Length - 2)
        {
            Scenes.Online(seat, args.Skip(2).ToArray());
        }
        else
        {
            return null;
        }
        // One frame runs before the first screen, so that screen shows the scene after a frame
        // rather than as just built.
        Engine.Frame();
        return Screen();
    }

    /// <summary>
    /// One typed line: click OBJECT METHOD [ARG...], type OBJECT TEXT, slide OBJECT VALUE,
    /// wait SECONDS, receive BYTE..., show OBJECT.
    /// </summary>
    public static string Execute(string line)
    {
        // Runs of spaces give no empty words; a blank line has no words and reaches the default
        // case, which returns the help text.
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.Length == 0 ? "" : words[0])
            {
                case "click":
                    // Every argument after the method name is parsed as an int and boxed, so only
                    // int parameters can be filled; "click Dice DiceRoll" passes none. A missing
                    // method name gives IndexOutOfRangeException and a non-number FormatException,
                    // both reported as not understood.
                    Click(Find(words[1]), words[2], words.Skip(3).Select(w => (object)int.Parse(w)).ToArray());
                    break;
                case "type":
                    // Splitting into at most three parts keeps the text's inner spaces: "type
                    // IfUser Ann Lee" sets "Ann Lee"; with no text the third part is null and the
                    // field becomes "".
                    Find(words[1]).GetComponent<InputField>().text = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries).ElementAtOrDefault(2) ?? "";
                    break;
                case "slide":
                    Find(words[1]).GetComponent<Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
                    break;
                case "wait":
                    // Seconds become frames at 60 per second, rounded: "wait 1.5" runs 90 frames
                    // and "wait 0.001" none. This case returns its own screen, so no extra frame
                    // follows.
                    for (int i = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 60); i > 0; i--)
                    {
                        Engine.Frame();
                    }
                    return Screen();
                case "receive":
                    // A word above 255 throws OverflowException and the line is not understood;
                    // what Room.Receive throws is only logged, and the line still ends with a
                    // frame and a screen.
                    byte[] message = words.Skip(1).Select(byte.Parse).ToArray();
                    try
                    {
                        Room.Receive(message);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                    break;
                case "show":
                    // Everything after the first "show" is the name, so "show Main Camera" looks
                    // up "Main Camera"; no frame runs.
                    return Show(line.Substring(line.IndexOf("show") + 4).Trim());
                default:
                    return "lines: click OBJECT METHOD [ARG...] | type OBJECT TEXT | slide OBJECT VALUE | wait SECONDS | receive BYTE... | show OBJECT\n";
            }
        }
        catch (Exception e) when (e is FormatException || e is NullReferenceException || e is OverflowException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            return "not understood: " + line + "\n";
        }
        catch (MissingMemberException e)
        {
            return e.Message + "\n";
        }
        // Only click, type, slide and receive reach here, each costing one frame before the screen
        // is printed.
        Engine.Frame();
        return Screen();
    }

    /// <summary>
    /// A button: the public method on one of the object's components; what it throws goes to the
    /// log, as in the engine.
    /// </summary>
    static void Click(GameObject target, string method, object[] args)
    {
        // Components are tried in stored order; the first whose public instance method has this
        // name and parameter count is invoked, and later ones are not tried. An argument that
        // doesn't fit makes Invoke throw ArgumentException, reported as not understood.
        foreach (Component component in target.components)
        {
            MethodInfo found = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
            if (found != null && found.GetParameters().Length == args.Length)
            {
                try
                {
                    found.Invoke(component, args);
                }
                catch (TargetInvocationException e)
                {
                    // Invoke wraps what the method throws; the inner exception is logged and the
                    // line goes on to its frame and screen.
                    Debug.LogException(e.InnerException);
                }
                return;
            }
        }
        throw new MissingMemberException("no button " + method + " on " + target.name);
    }

    static GameObject Find(string name)
    {
        // A null here becomes MissingMemberException, whose message Execute prints as the reply.
        GameObject found = GameObject.Find(name);
        if (found == null)
        {
            throw new MissingMemberException("no active object " + name);
        }
        return found;
    }

    /// <summary>
    /// The active texts, the banners shown and the messages sent since the line before.
    /// </summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder();
        screen.AppendFormat(CultureInfo.InvariantCulture, "--- screen at {0:F2}s\n", Engine.time);
        // Objects come in GameObject.all order; inactive ones and empty texts are left out.
        foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy))
        {
            Text text = g.GetComponent<Text>();
            if (text != null && text.text != "")
            {
                screen.Append(g.name + ": " + text.text + "\n");
            }
        }
        screen.Append("banners: " + string.Join(", ", admob.Admob.Instance().banners) + "\n");
        foreach (byte[] message in Room.sent.Skip(sentShown))
        {
            screen.Append("sent: " + string.Join(" ", message) + "\n");
        }
        sentShown = Room.sent.Count;
        return screen.ToString();
    }

    /// <summary>
    /// All that the stand-in holds for one object, active or not.
    /// </summary>
    static string Show(string name)
    {
        // Unlike Find, this searches every object, active or not, and takes the first exact name
        // match.
        GameObject g = GameObject.all.Find(o => o.name == name);
        if (g == null)
        {
            return "no object " + name + "\n";
        }
        StringBuilder shown = new StringBuilder();
        shown.Append(g.name + (g.activeInHierarchy ? " (active)" : " (inactive)") + " at " + g.transform.position + " turned " + g.transform.rotation + "\n");
        // Transform is skipped because position and rotation are already on the first line.
        foreach (Component c in g.components.Where(c => !(c is Transform)))
        {
            shown.Append("  " + c.GetType().Name + "\n");
            // Only members declared by Component itself are left out.
            foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public).Where(m => m.DeclaringType != typeof(Component)))
            {
                FieldInfo f = m as FieldInfo;
                PropertyInfo p = m as PropertyInfo;
                // Indexed properties are skipped, since reading them needs index arguments.
                if (f != null || (p != null && p.GetIndexParameters().Length == 0))
                {
                    shown.Append("    " + m.Name + " = " + Describe(f != null ? f.GetValue(c) : p.GetValue(c)) + "\n");
                }
            }
        }
        return shown.ToString();
    }

    /// <summary>
    /// Objects and components print as their object's name, other collections recursively in
    /// brackets, e.g. "[wp0, wp1]"; strings are excluded because they are IEnumerable too.
    /// </summary>
    static string Describe(object value)
    {
        if (value is GameObject)
        {
            return ((GameObject)value).name;
        }
        if (value is Component)
        {
            return ((Component)value).gameObject.name;
        }
        if (value is IEnumerable && !(value is string))
        {
            return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Describe)) + "]";
        }
        return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
