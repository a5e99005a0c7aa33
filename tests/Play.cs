/*
 * Routes console output to a new StringWriter at each load, so tests read what the scene printed;
 * GameScene, Console and the scene manager are static, so tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the scene as example/ builds it, with its commands, and keeps what it printed.
static class Play
{
    public static StringWriter Output;

    public static void Load()
    {
        Output = new StringWriter();
        Console.SetOut(Output);
        GameScene.Load();
    }

    public static void Game()
    {
        Load();
        Do("click", "play");
    }

    /// <summary>
    /// Returns the screen after the last command, or null when no command is given.
    /// </summary>
    public static string Do(params string[] commands)
    {
        string screen = null;
        foreach (string command in commands)
        {
            screen = GameScene.Command(command);
        }
        return screen;
    }

    /// <summary>
    /// Slider value idea - 1 puts the idea in slot 0. 10.1 seconds passes the research time checked
    /// in GameplayTests.
    /// </summary>
    public static void Research(int idea)
    {
        Do("science", "slide research " + (idea - 1), "research 0", "wait 10.1");
    }

    public static void Say(params int[] ideas)
    {
        Do("send");
        foreach (int idea in ideas)
        {
            Do("slide send " + (idea - 1), "idea 0");
        }
        // 13 seconds covers the alien's answer arriving.
        Do("transmit", "wait 13");
    }

    public static string AlienMessage(int shown)
    {
        // Glyph 0, and every position from `shown` on, print as blank, matching what Screen shows
        // while the glyphs appear.
        return "alien message: " + string.Join(", ", GameScene.Game.List_LastAlienMessage.Select((glyph, i) => glyph == 0 || i >= shown ? "blank" : GameScene.Game.eImageID[glyph - 1].name));
    }
}
