/*
 * The start: opens PlayerPrefs (prefs.txt, or the path given), shows Home and reads one command a
 * line until quit or the end of input, then saves PlayerPrefs.
 */
using System;
using System.Globalization;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Start(args.Length > 0 ? args[0] : "prefs.txt");
Console.WriteLine(Commands.Usage);
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    string command = words.Length > 0 ? words[0] : "";
    string argument = words.Length > 1 ? words[1].Trim() : null;
    if (command == "click" && argument != null) Console.WriteLine(Commands.Click(argument));
    else if (command == "tap") Commands.Tap();
    else if (command == "wait" && float.TryParse(argument, out float seconds)) Host.Run(seconds);
    else if (command == "show") Console.WriteLine(Commands.Show(argument));
    else Console.WriteLine(Commands.Usage);
}
PlayerPrefs.Save();
