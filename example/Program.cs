// The start: does the engine's host part. Lays out the scenes (Scenes.cs), loads scene 0 and plays
// the commands read from standard input, one a line, each followed by one frame (frames N: N frames).
//   dotnet run --project example [-- KIND]    KIND: 1 reach the exit (default), 2 survive, 3 kill goal
using System;
using System.Globalization;
using TouchControlsKit;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Engine.Reset();
        Scenes.Add(args.Length > 0 ? int.Parse(args[0]) : 1);
        Engine.Load(0);
        Engine.Frame();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
            return;
        GameObject target = words.Length > 1 ? Engine.Named(words[1]) : null;
        switch (words[0])
        {
            case "click" when target != null && words.Length > 2:
                Engine.Click(target, words[2], words.Length > 3 ? words[3] : null);
                break;
            case "press" when target != null:
            case "release" when target != null:
                Engine.Press(target, words[0] == "press");
                break;
            case "touch" when target != null && words.Length > 2:
                Engine.Touch(target, words[2]);
                break;
            case "key" when words.Length > 1 && Enum.TryParse(words[1], out KeyCode key):
                Engine.Hold(key);
                break;
            case "pad" when words.Length > 2:
                TCKInput.SetAxis("DPad", "Horizontal", float.Parse(words[1], CultureInfo.InvariantCulture));
                TCKInput.SetAxis("DPad", "Vertical", float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "frames" when words.Length > 1:
                for (int i = 0; i < int.Parse(words[1]) && !Engine.quit; i++)
                    Engine.Frame();
                return;
            case "show":
                Engine.Show();
                break;
            default:
                Console.WriteLine("not understood: " + line);
                return;
        }
        if (!Engine.quit)
            Engine.Frame();
    }
}
