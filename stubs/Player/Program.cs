// Stand-in for the Unity player's start: loads Menu, prints the screen, then takes one typed
// command a line and prints the screen after each, until quit or the end of the input.
using System;

public static class Program
{
    public static void Main()
    {
        var player = new GamePlayer();
        Console.Write(player.Start());
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
        {
            Console.Write(player.Command(line));
        }
    }
}
