using System;
using System.Globalization;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: does the host's part of the engine. Builds the scenes, loads scene 0 and runs the
/// frames, then reads the player's taps from standard input, one a line, until its end.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Session session = new Session(Console.Out);
        session.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            session.Execute(line);
        }
        Host.Quit();
    }
}
