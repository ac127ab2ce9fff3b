// The start: does the engine's part. It registers the scenes, loads scene 0 and reads one command
// a line from standard input until quit, the end of input or Application.Quit (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Scenes are registered before Load(0), since loading builds a scene through the builder
    /// registered for its index; the ad network is also set before that first load.
    /// </summary>
    public static void Main()
    {
        Scenes.Register();
        // The build's ad network: Admob unless AD_NETWORK names another (Startapp).
        AdNetworkControl.DefaultAdNetwork = (AdNetworkControl.AdNetwork)Enum.Parse(typeof(AdNetworkControl.AdNetwork), Environment.GetEnvironmentVariable("AD_NETWORK") ?? "Admob");
        EngineHost.Load(0);
        string line;
        // QuitRequested is checked before each read, so once a command asks to quit no further
        // input line is consumed; a null from ReadLine ends the loop at end of input.
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped without being echoed.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            // The command is echoed before it runs, so any output it prints follows its own line.
            Console.WriteLine("> " + line);
            if (line == "quit") break;
            // RemoveEmptyEntries drops the empty words that repeated spaces would give; after the
            // trim and the empty check, w[0] always exists.
            try { Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                // Only parse, argument and index errors are reported here: "wait" with no number
                // indexes past w and prints bad command, while any other exception ends the
                // program.
                Console.WriteLine("bad command: " + e.Message);
            }
        }
    }

    /// <summary>
    /// Invariant culture keeps the decimal point fixed, so "0.5" parses the same under any system
    /// locale.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// A path that EngineHost.Find cannot resolve becomes an ArgumentException, which Main reports
    /// as a bad command.
    /// </summary>
    static GameObject Object(string path)
    {
        GameObject go = EngineHost.Find(path);
        if (go == null) throw new ArgumentException("no object " + path);
        return go;
    }

    static void Run(string[] w)
    {
        int level;
        switch (w[0])
        {
            case "load":
                // A numeric word loads by index and anything else loads by scene name, so "load 3"
                // and "load Race" reach the same scene.
                if (int.TryParse(w[1], out level)) EngineHost.Load(level);
                else EngineHost.Load(w[1]);
                break;
            case "wait":
                EngineHost.Wait(Number(w[1]));
                break;
            case "click":
                EngineHost.Click(w[1]);
                break;
            case "send":
                object arg = null;
                // The optional fourth word is tried first as an object path, then as an int, and
                // otherwise kept as a string: "send Car0 Msg 5" passes the int 5 unless an object
                // is found at path "5".
                if (w.Length > 3) arg = EngineHost.Find(w[3]) ?? (int.TryParse(w[3], out level) ? (object)level : w[3]);
                Object(w[1]).SendMessage(w[2], arg);
                EngineHost.Step();
                break;
            case "key":
                EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
                break;
            case "touch":
                EngineHost.Touch();
                break;
            case "move":
                Object(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
                EngineHost.Step();
                break;
            case "axis":
                // The axis name may contain spaces. Every word between the command and the last
                // word is joined, and the last word is the value, so "axis Mouse X 0.5" sets
                // "Mouse X" to 0.5.
                EngineHost.SetAxis(string.Join(" ", w.Skip(1).Take(w.Length - 2)), Number(w[w.Length - 1]));
                break;
            case "show":
                Show(Object(w[1]), "");
                break;
            case "gui":
                foreach (string drawn in EngineHost.Gui) Console.WriteLine(drawn);
                break;
            case "prefs":
                // Keys are sorted ordinally, so the listing order does not depend on culture; with
                // a second word, only the exactly matching key prints.
                foreach (var kv in EngineHost.PlayerPrefsEntries.OrderBy(kv => kv.Key, StringComparer.Ordinal))
                    if (w.Length == 1 || kv.Key == w[1]) Console.WriteLine(kv.Key + " = " + kv.Value);
                break;
            default:
                Console.WriteLine("unknown command " + w[0]);
                break;
        }
    }

    static void Show(GameObject go, string indent)
    {
        // Each object prints as one line with its name, an inactive mark, its world position and
        // the UI values it carries.
        var sb = new StringBuilder(indent + go.name + (go.activeSelf ? "" : " (inactive)") + " at " + go.transform.position);
        var text = go.GetComponent<Text>();
        if (text) sb.Append(" text=\"" + text.text + "\"");
        var image = go.GetComponent<Image>();
        if (image && image.sprite) sb.Append(" sprite=" + image.sprite.name);
        // The color is printed only when its green channel is below 1, so a plain white image adds
        // nothing.
        if (image && image.color.g < 1) sb.Append(" color=" + image.color);
        var button = go.GetComponent<Button>();
        if (button) sb.Append(" interactable=" + button.interactable + (button.enabled ? "" : " (disabled)"));
        var slider = go.GetComponent<Slider>();
        if (slider) sb.Append(" value=" + slider.value.ToString(CultureInfo.InvariantCulture));
        Console.WriteLine(sb);
        // Children are shown whether active or not, in transform order, depth first, each level
        // indented two more spaces.
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, indent + "  ");
    }
}
