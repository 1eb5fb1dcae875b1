// Stand-in of the engine's player: the start of the game. It loads scenes/SCENE (default: intro),
// then reads commands, one a line, from standard input and runs the frame loop on them:
//   frames N | seconds S | hold KEY | release KEY | point OBJECT | click | show OBJECT | prefs
//   get OBJECT Component.member (a field or property, or a method of one word: Animator.GetBool(happy))
// It prints each scene it loads and a quit, and stops at the end of input or when the game quits.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public class Player
{
    readonly TextWriter output;

    public static int Main(string[] args)
    {
        var player = new Player(Console.Out);
        player.Start(args.Length > 0 ? args[0] : "intro");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) player.Execute(line);
        return 0;
    }

    public Player(TextWriter output)
    {
        this.output = output;
        // The game's scripts, whose classes the scene lists name.
        System.Reflection.Assembly.Load("Game");
    }

    public void Start(string scene)
    {
        Engine.Reset();
        Engine.SceneLoaded += Loaded;
        Engine.Quit += Quitted;
        Debug.Logged += output.WriteLine;
        try { Engine.LoadScene(scene); }
        catch { Stop(); throw; }
    }

    // Lets go of the engine's messages, so that another player can start in the same process.
    public void Stop()
    {
        Engine.SceneLoaded -= Loaded;
        Engine.Quit -= Quitted;
        Debug.Logged -= output.WriteLine;
    }

    void Loaded(string name) { output.WriteLine("loaded scene " + name); }
    void Quitted() { output.WriteLine("quit"); }

    public void Execute(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "frames": Run(int.Parse(arg, CultureInfo.InvariantCulture)); break;
            case "seconds": Run((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * 60f)); break;
            case "hold": Input.Hold(Key(arg)); break;
            case "release": Input.Release(Key(arg)); break;
            case "point":
                var target = Engine.FindAny(arg);
                if (target == null) output.WriteLine("no object " + arg);
                Engine.Point(target);
                break;
            case "click": Engine.Click(); Run(1); break;
            case "show": output.WriteLine(Show(arg)); break;
            case "get": output.WriteLine(Get(arg)); break;
            case "prefs": foreach (string p in PlayerPrefs.Lines()) output.WriteLine(p); break;
            default: output.WriteLine("unknown command " + words[0]); break;
        }
    }

    static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

    static void Run(int frames)
    {
        for (int i = 0; i < frames && !Engine.QuitRequested; i++)
        {
            Engine.Frame();
            WWW.WaitPending(2000);
        }
    }

    // An object's active flag, position, and what it shows.
    public static string Show(string path)
    {
        GameObject go = Engine.FindAny(path);
        if (go == null) return path + ": not in the scene";
        string s = path + ": active=" + go.activeInHierarchy.ToString().ToLower() + " position=" + go.transform.position;
        if (go.guiText != null) s += " text=\"" + go.guiText.text.Replace("\n", "\\n") + "\" guiText.enabled=" + go.guiText.enabled.ToString().ToLower();
        if (go.guiTexture != null) s += " guiTexture.enabled=" + go.guiTexture.enabled.ToString().ToLower();
        if (go.renderer != null) s += " renderer.enabled=" + go.renderer.enabled.ToString().ToLower();
        return s;
    }

    // A component's field, property, or one-word method's value, as the inspector would read it.
    public static string Get(string arg)
    {
        string[] parts = arg.Split(' ');
        GameObject go = Engine.FindAny(parts[0]);
        if (go == null || parts.Length < 2) return parts[0] + ": not in the scene";
        string[] cm = parts[1].Split(new[] { '.' }, 2);
        Component c = go.GetComponent(cm[0]);
        if (c == null || cm.Length < 2) return arg + ": no such component";
        var flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance;
        string name = cm[1];
        object v;
        int open = name.IndexOf('(');
        if (open > 0) v = c.GetType().GetMethod(name.Substring(0, open), flags, null, new[] { typeof(string) }, null)?.Invoke(c, new object[] { name.Substring(open + 1).TrimEnd(')') });
        else if (c.GetType().GetField(name, flags) is System.Reflection.FieldInfo f) v = f.GetValue(c);
        else v = c.GetType().GetProperty(name, flags)?.GetValue(c);
        return arg + "=" + (v is bool b ? b.ToString().ToLower() : Convert.ToString(v, CultureInfo.InvariantCulture));
    }
}
