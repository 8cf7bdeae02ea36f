// The engine's part: loads the game's scene and runs frames under typed commands from standard input.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        GameHost host = new GameHost(Console.Out);
        host.Start();
        string line;
        while (!host.Quit && (line = Console.ReadLine()) != null)
        {
            host.Execute(line);
        }
        if (!host.Quit) host.Execute("quit");
        return 0;
    }
}
