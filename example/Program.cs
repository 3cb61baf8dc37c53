// The console start: does the engine's part for the game's scripts. It builds the scenes in code
// (Scenes.cs), runs frames of 0.02 s and takes typed commands on standard input. Options: --portal
// (ServerChoseQuanerio picks the region); PLAYERPREFS_FILE names the PlayerPrefs file.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Printed once at startup and again whenever a command word is unknown or its arguments fail
    /// to parse.
    /// </summary>
    const string Usage = "commands: click NAME [N] | type NAME TEXT | key KEY [SECONDS] | axis NAME VALUE SECONDS | hover NAME | wait SECONDS | show | quit";

    public static void Main(string[] args)
    {
        // The scenes and shared assets are registered first, since LoadScene below asks for
        // "MainMenu" by name.
        Scenes.Register(args.Contains("--portal"));
        // When PLAYERPREFS_FILE is unset, PlayerPrefs go to .flexy-playerprefs in the user's home
        // folder.
        Host.UsePrefsFile(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".flexy-playerprefs"));
        Host.LoadScene("MainMenu");
        Host.Frame();  // the first frame runs before any input, as in the engine
        Console.WriteLine(Usage);
        string line;
        // Stops when the game has asked to quit, when standard input ends (ReadLine returns null)
        // or when Run returns false.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null && Run(line)) { }
    }

    // Runs one typed command (at least one frame); false once it asks to stop or the game quits.
    public static bool Run(string line)
    {
        // Only the first space splits, so w[0] is the command word and rest holds everything after
        // it; a splits rest into words, dropping empty entries so repeated spaces add no empty
        // arguments.
        string[] w = line.Trim().Split(' ', 2);
        string rest = w.Length > 1 ? w[1].Trim() : "";
        string[] a = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w[0])
            {
                case "": return true;
                case "quit": return false;
                case "click":
                    {
                        int n = 1;
                        // A trailing number counts as N only when there are at least two words, so
                        // "click Buy 2" finds the second active "Buy", while "click 2" looks for
                        // an object named "2"; the else resets n because a failed TryParse leaves
                        // it 0.
                        if (a.Length > 1 && int.TryParse(a[a.Length - 1], out n)) rest = string.Join(" ", a.Take(a.Length - 1));
                        else n = 1;
                        // N is 1-based and becomes the Skip count: N 1 skips none, and N 0 or
                        // below also takes the first match.
                        Button b = Scenes.Find<Button>(rest, n - 1);
                        if (b == null) Console.WriteLine("no active " + rest + " with a Button");
                        else if (!Host.Click(b)) Console.WriteLine(rest + " is not interactable");
                        // Even a failed click runs one frame, as every command does.
                        Frames(0);
                        break;
                    }
                case "type":
                    {
                        // The name is the first word and the text is all that follows it, spaces
                        // included; "type" with no arguments throws IndexOutOfRangeException,
                        // which prints the usage.
                        string name = a[0], text = rest.Substring(name.Length).TrimStart();
                        InputField f = Scenes.Find<InputField>(name);
                        Slider s = Scenes.Find<Slider>(name);
                        // An InputField on the object wins over a Slider.
                        if (f != null) f.text = text;
                        else if (s != null) s.value = Num(text);  // a slider takes the typed number
                        else Console.WriteLine("no active " + name + " with an InputField or Slider");
                        Frames(0);
                        break;
                    }
                case "key":
                    {
                        // A leading digit selects the Alpha keys ("key 1" presses Alpha1); names
                        // are matched ignoring case, and an unknown name throws ArgumentException,
                        // which prints the usage.
                        KeyCode k = (KeyCode)Enum.Parse(typeof(KeyCode), char.IsDigit(a[0][0]) ? "Alpha" + a[0] : a[0], true);
                        Host.Press(k);
                        // The key stays down for the given seconds of frames, or for one frame
                        // when no time is given, and is released afterwards.
                        Frames(a.Length > 1 ? Num(a[1]) : 0);
                        Host.Release(k);
                        break;
                    }
                case "axis":
                    {
                        // The last two words are the value and the time, so the axis name may
                        // contain spaces: "axis Mouse X 1 0.5" holds "Mouse X" at 1 for 25 frames,
                        // then sets it back to 0.
                        string name = string.Join(" ", a.Take(a.Length - 2));
                        Host.SetAxis(name, Num(a[a.Length - 2]));
                        Frames(Num(a[a.Length - 1]));
                        Host.SetAxis(name, 0);
                        break;
                    }
                case "hover":
                    {
                        GameObject g = Scenes.Find(rest);
                        if (g == null) Console.WriteLine("no active " + rest);
                        else Host.Hover(g);
                        Frames(0);
                        break;
                    }
                case "wait": Frames(Num(a[0])); break;
                case "show": Frames(0); Show(); break;
                default: Console.WriteLine(Usage); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is OverflowException)
        {
            // Only parse and argument errors land here; any other exception escapes Run.
            Console.WriteLine(Usage);
        }
        // This is false when a frame run by this command has asked the game to quit.
        return !Host.QuitRequested;
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same way whatever the machine's locale.
    /// </summary>
    static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    // Frames of 0.02 s for that long, at least one.
    static void Frames(float seconds)
    {
        // Rounds the time to 0.02 s frames with a minimum of one: 0.5 s gives 25 frames, and zero
        // or negative times give one. The loop ends early once quit is requested.
        for (int i = Math.Max(1, (int)Math.Round(seconds / 0.02f)); i > 0 && !Host.QuitRequested; i--) Host.Frame();
    }

    // The scene's name, every active Text, InputField and RawImage, and where each player stands.
    public static void Show()
    {
        Console.WriteLine(SceneManager.GetActiveScene().name);
        foreach (GameObject g in Host.SceneObjects.ToArray())
        {
            // Entries that are null or not active in the hierarchy are skipped, the same filter
            // Find uses.
            if (g == null || !g.activeInHierarchy) continue;
            Text t = g.GetComponent<Text>();
            InputField f = g.GetComponent<InputField>();
            RawImage r = g.GetComponent<RawImage>();
            if (t != null) Console.WriteLine(g.name + " = " + t.text);
            if (f != null) Console.WriteLine(g.name + " = " + f.text);
            if (r != null) Console.WriteLine(g.name + " = " + (r.texture != null ? r.texture.name : "none"));
            // Only root objects tagged Player are reported, so child objects tagged Player are not
            // listed twice.
            if (g.tag == "Player" && g.transform.parent == null) Console.WriteLine(g.name + " at " + g.transform.position);
        }
        // Labels drawn from OnGUI have no scene object, so they are printed separately.
        foreach (string l in Host.Labels) Console.WriteLine("OnGUI label = " + l);
    }
}
