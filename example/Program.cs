using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: does the host's part for the game's scripts. Builds the named scene (default
/// "Sence_Menu"), runs the loop, and reads clicks from standard input, one a line:
/// "object path" "Method" ["argument object path"]; after each, 3 s of game time pass and the
/// screen is printed as text.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Application.persistentDataPath = Path.Combine(Environment.CurrentDirectory, "savedata");
        Screen.width = 1280;
        Screen.height = 720;
        TimeServer.TimeServer server = TimeServer.TimeServer.Start();
        Scenes.TimeUrl = server.Url;
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadScene(args.Length > 0 ? args[0] : "Sence_Menu");
        Engine.Run(3f);
        Console.WriteLine(Host.Screen());
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine(Host.Line(line));
        }
        server.Stop();
        return 0;
    }
}
