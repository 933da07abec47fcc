// The start: runs the game as the Unity player would, reading one command a line from stdin.
using System;
using System.Globalization;

// The player formats numbers the invariant way, whatever the machine's culture.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
var player = new Player();
Console.WriteLine(player.Show());
Console.WriteLine("commands: " + Player.Commands);
for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
{
    if (line.Trim().Length == 0) continue;
    Console.WriteLine("> " + line.Trim());
    Console.WriteLine(player.Run(line));
}
