// Runs the game as the example joins it: a fresh run of the engine's stand-in, the example's own
// scenes, commands typed to its host, and what it printed.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter printed = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(printed);
        Host.Start();
    }

    public void Dispose() => Console.SetOut(console);

    protected string Printed => printed.ToString();

    protected static int ActiveScene => SceneManager.GetActiveScene().buildIndex;

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands) Host.Execute(command);
    }

    protected static void Load(int buildIndex)
    {
        SceneManager.LoadScene(buildIndex);
        Engine.LoadPendingScene();
    }

    // The level, with the dwarves landed.
    protected static void Level()
    {
        Load(2);
        Run("frames 2");
    }

    protected static T Get<T>(string name) => Host.Find(name).GetComponent<T>();

    protected static bool Active(string name) => Host.Find(name).activeSelf;
}
