using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scene as a player would, and builds hands and empty levels for the tests.
/// </summary>
static class Play
{
    [ModuleInitializer]
    internal static void UseOwnPreferences()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
    }

    /// <summary>
    /// Cards such as "Ah Td 2c Xs": rank 2-9, T, J, Q, K, A or X (joker), suit s, c, h or d.
    /// </summary>
    public static PlayingCard[] Hand(string cards)
    {
        return cards.Split(' ').Select(c => new PlayingCard((Suits)"schd".IndexOf(c[1]), (NominalValue)"23456789TJQKAX".IndexOf(c[0]))).ToArray();
    }

    /// <summary>
    /// Starts the game with these saved credits and bet, and picks the variant from the menu.
    /// </summary>
    public static void StartGame(string variant, int credits = 100, int bet = 5)
    {
        PlayerPrefs.SetInt("credits", credits);
        PlayerPrefs.SetInt("bet", bet);
        Scene.Start();
        Scene.Run("click " + variant);
    }

    /// <summary>
    /// The rules that the game screen took for its variant.
    /// </summary>
    public static IPokerGame Rules()
    {
        return (IPokerGame)typeof(Game).GetField("pg", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(UnityEngine.Object.FindObjectOfType<Game>());
    }

    public static GameObject Shown(string name)
    {
        return Scene.OnScreen().FirstOrDefault(g => g.name == name);
    }

    public static string Text(string name)
    {
        return Shown(name).GetComponent<tk2dTextMesh>().CommittedText;
    }

    public static CardObj[] Cards()
    {
        return Engine.Objects.Where(g => g.name.Length == 1).Select(g => g.GetComponent<CardObj>()).ToArray();
    }

    /// <summary>
    /// Drops every object and leaves a camera alone in the scene.
    /// </summary>
    public static void EmptyLevel()
    {
        Engine.RegisterLevel(1, () => new GameObject("Camera", typeof(Camera)).transform.position = new Vector3(0, 0, -10));
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Runs the example as its own program, with these lines as its input, and returns what it printed.
    /// </summary>
    public static string RunProgram(string input)
    {
        var start = new ProcessStartInfo("dotnet", "\"" + typeof(Scene).Assembly.Location + "\"") { RedirectStandardInput = true, RedirectStandardOutput = true };
        using (Process program = Process.Start(start))
        {
            program.StandardInput.Write(input);
            program.StandardInput.Close();
            string output = program.StandardOutput.ReadToEnd();
            program.WaitForExit();
            return output;
        }
    }
}
