using UnityEngine;

/// <summary>
/// Starts the game: hands the scenes and the command line to the player, which reads commands from
/// standard input.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Player.Run(args, Scenes.Build);
    }
}
