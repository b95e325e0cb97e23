// The start: plays the engine's part. It starts at scene 0 and reads one command a line from
// standard input; after each it prints the state. The first argument, if any, is the folder for
// saved data (default: .cat-board in the user's home).
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Application.persistentDataPath = args.Length > 0 ? args[0]
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cat-board");
        Scenes.Register();
        Engine.Start(0);
        // The first frame runs as the program starts.
        Engine.Frame();
        Console.Write(Commands.State());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Commands.Run(line);
            Console.Write(Commands.State());
        }
        if (!Engine.quit)
        {
            Application.Quit();
        }
    }
}
