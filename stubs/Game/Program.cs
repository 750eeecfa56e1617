// Stand-in for the game that the launcher starts: it says that it ran, and where, and exits.
using System;
using System.IO;

static class Program
{
    static int Main()
    {
        Console.WriteLine(AppDomain.CurrentDomain.FriendlyName + " started in " + Directory.GetCurrentDirectory());
        return 0;
    }
}
