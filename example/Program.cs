using System;

/// <summary>
/// The example host: loads the menu, then reads one command a line from standard input until
/// quit or the end of the input. See the README for the commands.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                if (!Host.Execute(line))
                    break;
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e);
            }
        }
    }
}
