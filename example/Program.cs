// Starts the game: dotnet run --project example [-- SCENE], then one command a line (see Host.Run).
using System;

var host = new Host(args.Length > 0 ? args[0] : "Level1.1");
Console.WriteLine(host.Show());
string line;
while (!UnityEngine.Application.quitCalled && (line = Console.ReadLine()) != null) Console.WriteLine(host.Run(line));
