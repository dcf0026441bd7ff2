using System;
using System.IO;

// Starts the game at the splash screen, then plays the typed commands from standard input.
// PREFS names the settings file; by default it sits beside the program, so a second run remembers.
Host.Boot(Environment.GetEnvironmentVariable("PREFS") ?? Path.Combine(AppContext.BaseDirectory, "playerprefs.txt"));
for (string line; (line = Console.ReadLine()) != null;)
{
	if (Console.IsInputRedirected) Console.WriteLine("> " + line);
	Console.Write(Host.Command(line));
}
