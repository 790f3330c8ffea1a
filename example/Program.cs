// The engine's part for a player at a terminal: opens "Title", takes one command a line from standard
// input (wait S, or a button's object name with an optional S), and prints the screen as text after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Invariant culture makes float.TryParse accept "0.5" and makes the printed numbers use a dot,
// whatever the machine's own settings.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// The only first words accepted besides "wait"; a listed name that the open scene did not
// register, or whose object is hidden, still gets the "is not there to press" reply.
string[] buttons = { "Start_Button", "Left_Button", "Right_Button", "RawImage", "Kinoko_Button", "Bombs_Button",
    "Pause_Button", "Pause_kaijo_Button", "Clear_Button", "Next_Button", "Button" };
Scenes.Register();
Engine.Load("Title");
Print();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0 || words[0].StartsWith('#')) continue;
    // A second word that parses, as in "Left_Button 0.5", holds the button for 30 frames; a bare
    // button name runs one frame of 1/60 s.
    float? seconds = words.Length == 2 && float.TryParse(words[1], out var s) ? s : null;
    Console.WriteLine("> " + line.Trim());
    // "wait" without a number falls through to the next test and is reported as unknown, because
    // "wait" is not in buttons.
    if (words[0] == "wait" && seconds != null) Engine.Run(seconds.Value);
    else if (!buttons.Contains(words[0]) || words.Length > 2 || (words.Length == 2 && seconds == null))
        Console.WriteLine("unknown command: " + line.Trim());
    else if (!Scenes.Press(words[0], seconds ?? 1 / 60f))
        Console.WriteLine(words[0] + " is not there to press in " + Engine.Scene);
    Print();
}
// Reached only when input ends, so high scores set through PlayerPrefs reach the file only if
// standard input is closed.
PlayerPrefs.Save();

static void Print()
{
    Console.WriteLine($"== {Engine.Scene}, time {Time.time:0.00}");
    var live = Engine.Live();
    // Text and Slider values come first, then every active object grouped by name, such as
    // "Invader(Clone) x3" followed by three positions.
    foreach (var text in live.Select(g => g.GetComponent<Text>()).Where(t => t != null))
        Console.WriteLine($"  {text.name}: {text.text.Replace("\r\n", " / ")}");
    foreach (var slider in live.Select(g => g.GetComponent<Slider>()).Where(t => t != null))
        Console.WriteLine($"  {slider.name}: {slider.value:0.00}");
    if (Camera.main != null) Console.WriteLine($"  camera background {Camera.main.backgroundColor}");
    foreach (var same in live.GroupBy(g => g.name))
        Console.WriteLine($"  {same.Key}{(same.Count() > 1 ? " x" + same.Count() : "")} "
            + string.Join(" ", same.Select(g => $"({g.transform.position.x:0.0}, {g.transform.position.y:0.0})")));
}
