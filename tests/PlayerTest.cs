using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps static state, as a Unity game does: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh player, with the game's static state as at launch and a fresh
/// persistentDataPath, and drives it with the console player's commands.
/// </summary>
public abstract class PlayerTest : IDisposable
{
    static readonly Dictionary<FieldInfo, object> launchState = LaunchState();
    protected readonly List<string> printed = new List<string>();
    readonly string dataFolder = Path.Combine(Path.GetTempPath(), "player-test-" + Guid.NewGuid().ToString("N"));

    protected PlayerTest()
    {
        Restart();
    }

    /// <summary>Quits and starts the player again on the same persistentDataPath.</summary>
    protected void Restart()
    {
        foreach (var field in launchState) field.Key.SetValue(null, field.Value);
        UnityEngine.Random.InitState(7);
        Engine.Output = printed.Add;
        Player.Boot(dataFolder);
    }

    static Dictionary<FieldInfo, object> LaunchState()
    {
        var state = new Dictionary<FieldInfo, object>();
        foreach (var type in typeof(Manage).Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes()))
        {
            // Engine.Reset, which Player.Boot calls, starts the engine afresh.
            if (type.ContainsGenericParameters || type == typeof(Engine)) continue;
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!field.IsLiteral && !field.IsInitOnly) state[field] = field.GetValue(null);
        }
        return state;
    }

    public void Dispose()
    {
        Directory.Delete(dataFolder, true);
    }

    protected void Do(params string[] commands)
    {
        foreach (var command in commands) Player.Do(command);
    }

    protected GameObject Find(string name)
    {
        return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    protected string TextOf(string name)
    {
        return Find(name)?.GetComponent<Text>()?.text;
    }

    protected static Manage Manage { get { return Singleton<Manage>.Instance; } }

    /// <summary>A direction in which no arrow points, or null while all four show.</summary>
    protected static string Free()
    {
        return new[] { "up", "down", "left", "right" }.Where((d, i) => !new[] { Manage.UP, Manage.DOWN, Manage.LEFT, Manage.RIGHT }[i]).FirstOrDefault();
    }

    protected static string Toward()
    {
        return new[] { "up", "down", "left", "right" }.Where((d, i) => new[] { Manage.UP, Manage.DOWN, Manage.LEFT, Manage.RIGHT }[i]).First();
    }

    /// <summary>Taps Play and, on the first run ever, leaves the tutorial.</summary>
    protected void StartRun()
    {
        Do("tap Play", "wait .5");
        if (Find("HideTutorial") != null) Do("tap HideTutorial", "wait .5");
    }

    /// <summary>Plays a run that scores the given points and ends on a wrong swipe.</summary>
    protected void PlayGame(int score)
    {
        StartRun();
        while (GlobalData.score < score) Do(Free() == null ? "wait .5" : "swipe " + Free());
        Do("swipe " + Toward(), "wait 2");
    }
}
