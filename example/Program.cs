// Starts the game on the engine stand-in and plays it from standard input, one command a line:
// click NAME, key NAME (a KeyCode), wait SECONDS. After each, it prints what is on screen.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scene.Start();
        Console.WriteLine(Scene.Screen());
        string line;
        while (!Engine.QuitCalled && (line = Console.ReadLine()) != null)
        {
            string command = line.Trim();
            if (command.Length == 0)
                continue;
            Console.WriteLine("> " + command);
            try
            {
                Scene.Run(command);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException)
            {
                Console.WriteLine(e.Message);
            }
            Console.WriteLine(Scene.Screen());
        }
    }
}
