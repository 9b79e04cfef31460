// The program's start: it does Unity's part. It registers the game's scenes, loads scene 0 and reads
// commands from standard input, one a line, running one 0.02 s frame after each (see README.md).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Length of every frame the host runs, in seconds. The wait command subtracts one of these
    /// because Main already runs a frame after each command.
    /// </summary>
    const float frame = 0.02f;

    public static void Main()
    {
        Scenes.Register();
        Host.LoadLevel(0);
        // Unity runs the loaded scene's first frame (Awake, OnEnable, Start) before any input reaches it.
        Host.Frame(frame);
        string line;
        // The loop stops on Application.Quit (Host.quit), at the end of input, or at a line
        // reading quit. Host.quit is tested first, so no further line is read once a frame has
        // asked to quit.
        while (!Host.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Run(line.Trim());
            Host.Frame(frame);
        }
        // Unity writes the preferences to disk when the application quits.
        PlayerPrefs.Save();
    }

    static void Run(string line)
    {
        int space = line.IndexOf(' ');
        // The first space splits the line. "click Menu/Play" gives command click and arg
        // Menu/Play. A line with no space is all command, with an empty arg.
        string command = space < 0 ? line : line.Substring(0, space), arg = space < 0 ? "" : line.Substring(space + 1).Trim();
        // send and collide take a path, then a last word.
        int last = arg.LastIndexOf(' ');
        // For "send Game/Car flipCar", rest is flipCar and the next line cuts arg back to
        // Game/Car. Other commands keep arg whole and ignore rest.
        string rest = last < 0 ? "" : arg.Substring(last + 1);
        if (command == "send" || command == "collide") arg = last < 0 ? arg : arg.Substring(0, last);
        switch (command)
        {
            case "":
                break;
            case "click":
            case "hover":
            case "leave":
                GameObject target = GameObject.Find(arg);
                if (target == null) Console.WriteLine(arg + ": no active object there");
                else if (command == "click") Host.Click(target);
                else if (command == "hover") Host.Hover(target);
                else Host.Leave(target);
                break;
            case "type":
                // Takes the text after the first space without the extra trim that arg gets, so
                // leading spaces in the typed text survive.
                Host.Type(space < 0 ? "" : line.Substring(space + 1));
                break;
            case "tilt":
                Host.Tilt(Number(arg));
                break;
            case "touch":
                Host.Touch(Number(arg));
                break;
            case "release":
                Host.Release();
                break;
            case "send":
                GameObject receiver = GameObject.Find(arg);
                if (receiver == null) Console.WriteLine(arg + ": no active object there");
                else receiver.SendMessage(rest);
                break;
            case "collide":
                // The second object is looked up with FindAny, so it may be inactive. The object
                // that receives the messages is found with GameObject.Find.
                GameObject hit = GameObject.Find(arg), other = Host.FindAny(rest);
                if (hit == null || other == null) Console.WriteLine(line + ": no such objects");
                else
                {
                    // OnTriggerEnter goes out only when the other object has a collider.
                    // OnParticleCollision is sent in every case, after it.
                    if (other.collider) hit.SendMessage("OnTriggerEnter", other.collider);
                    hit.SendMessage("OnParticleCollision", other);
                }
                break;
            case "wait":
                // Main runs one more frame after this, so the total comes out right: wait 1 gives
                // Wait(0.98, 0.02), which is 49 frames, plus that one makes 50 frames of 0.02 s.
                // An unreadable number gives 0, which makes a negative wait and runs no frames
                // here.
                Host.Wait(Number(arg) - frame, frame);
                break;
            case "show":
                Show(arg);
                break;
            case "prefs":
                // Prints the string value when it is non-empty. Otherwise it prints the int, which
                // reads 0 for a missing key.
                Console.WriteLine(arg + " = " + (PlayerPrefs.GetString(arg) != "" ? PlayerPrefs.GetString(arg) : PlayerPrefs.GetInt(arg).ToString()));
                break;
            default:
                Console.WriteLine("unknown command: " + command);
                break;
        }
    }

    static float Number(string text)
    {
        float value;
        // Invariant culture makes "0.5" parse the same under any locale. Text that fails to parse
        // counts as 0.
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
    }

    static void Show(string path)
    {
        // Uses FindAny so an inactive object can still be reported, marked inactive.
        GameObject go = Host.FindAny(path);
        if (go == null)
        {
            Console.WriteLine(path + ": no such object");
            return;
        }
        // Takes the text from a TextMesh first, else from a GUIText, else there is none. Newlines
        // are escaped below so each report stays on one output line.
        string text = go.GetComponent<TextMesh>() ? go.GetComponent<TextMesh>().text : go.guiText ? go.guiText.text : null;
        Console.WriteLine(path + " " + (go.activeInHierarchy ? "active" : "inactive") + " " + go.transform.position
                          + (text != null ? " \"" + text.Replace("\n", "\\n") + "\"" : ""));
    }
}
