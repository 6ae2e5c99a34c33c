// The device for the app: dotnet run --project examples/Device -- http://127.0.0.1:PORT [--lang de|en] [--telephony]
// then one command a line on standard input (see Host.Execute); the screen is printed after each.
using System;
using System.Linq;

var host = new Device.Host();
string server = args.FirstOrDefault(a => !a.StartsWith("--")) ?? "http://127.0.0.1:5123";
int lang = Array.IndexOf(args, "--lang");
Console.WriteLine(host.Start(server, lang >= 0 && lang + 1 < args.Length ? args[lang + 1] : null, args.Contains("--telephony")));
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
    if (line.Trim().Length > 0) Console.WriteLine(host.Execute(line));
Environment.Exit(0);
