/*
 * Builds a new game, then runs commands from standard input until the input ends or the game
 * quits.
 */
using System;

public static class Program
{
    public static void Main()
    {
        GameScene.New();
        GameScene.Run(Console.In);
    }
}
