using System;
using System.IO;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string prefs = args.Length > 0 ? args[0] : Path.Combine(Directory.GetCurrentDirectory(), "game.prefs");
            Console.WriteLine("Bike Racing 3D host: one command a line (send, wait, key, axis, tilt, enter, pause, resume, show, inspect, quit); prefs in " + prefs);
            Scenes.Start(prefs, args.Length > 1 && args[1] == "mobile");
            // The first frame, as the phone shows it: every script's Start has run before the first command.
            Engine.Step(Host.Frame);
            string line;
            while ((line = Console.ReadLine()) != null && Host.Run(line)) { }
            return 0;
        }
    }
}
