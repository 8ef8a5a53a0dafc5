using System;
using UnityEngine;

/// <summary>The start: prints each Text that changes, as the player would see it, and plays the
/// typed lines until their end or Application.Quit.</summary>
public static class Program
{
    public static void Main()
    {
        EngineHost.TextChanged = text => Console.WriteLine(text.name + ": " + Game.Line(text.text));
        Game.Launch();
        string line;
        while (!EngineHost.HasQuit && (line = Console.ReadLine()) != null)
        {
            string reply = Game.Run(line);
            if (reply != null) Console.WriteLine(reply);
        }
        if (!EngineHost.HasQuit) EngineHost.Quit();
    }
}
