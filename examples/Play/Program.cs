// dotnet run --project examples/Play [-- SCENE]: loads SCENE (default menu), then runs the commands
// read from standard input, one a line, printing what changed. Unity's log goes to standard error.
using System;

var game = new Game(args.Length > 0 ? args[0] : "menu");
Console.WriteLine("scene " + UnityEngine.Application.loadedLevelName);
string line;
while ((line = Console.ReadLine()) != null)
    foreach (var output in game.Do(line)) Console.WriteLine(output);
