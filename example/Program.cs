using System;
using UnityEngine;

/// <summary>
/// The example host: loads the menu, then reads one command a line from standard input until
/// the game quits (the quit command, or the menu's Exit) or the input ends. See the README for the
/// commands.
/// </summary>
public static class Program
{
    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Host.Start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Host.Execute(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e);
            }
        }
    }
}
