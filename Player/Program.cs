using System;

/// <summary>
/// Starts the game and reads a command a line from standard input. The only argument, when given, is the URL the
/// connection check fetches, so that a run can point it at this machine.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host.Boot(args.Length > 0 ? args[0] : null);
        Console.WriteLine(Host.Help);
        Host.Execute("wait 1.5", Console.Out);
        Host.PrintScreen(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null && Host.Execute(line, Console.Out))
        {
        }
    }
}
