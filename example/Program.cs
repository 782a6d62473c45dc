// dotnet run --project example [save-folder]: starts the game and reads host commands from standard input.
using System;
using System.IO;

string folder = args.Length > 0 ? args[0] : Path.Combine(Directory.GetCurrentDirectory(), "save");
var host = new GameHost(folder);
string line;
while ((line = Console.ReadLine()) != null && host.Run(line)) { }
