using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide world: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the player on a scene with fresh PlayerPrefs and takes typed commands, as a user would.
public sealed class Run : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly Player player;

    public Run(string scene, params string[] prefs)
    {
        string file = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
        Environment.SetEnvironmentVariable("PLAYER_PREFS", file);
        File.WriteAllLines(file, prefs);
        Debug.Quiet = true;
        Debug.Errors.Clear();
        player = new Player(output);
        player.Start(scene);
    }

    // Runs the commands, one a line; gives what the player printed meanwhile.
    public string Do(params string[] commands)
    {
        var sb = output.GetStringBuilder();
        int from = sb.Length;
        foreach (string c in commands) player.Execute(c);
        return sb.ToString(from, sb.Length - from);
    }

    public string Printed { get { return output.ToString(); } }
    public string Scene { get { return Engine.CurrentScene; } }
    public T Get<T>(string path) where T : Component { return Engine.FindAny(path).GetComponent<T>(); }

    public void Dispose() { player.Stop(); }
}
