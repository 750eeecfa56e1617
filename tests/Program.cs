using System;

namespace EvlaRix.Tests
{
    static class Program
    {
        // NUnit's console runs in this process, so that Application.StartupPath is this folder,
        // with config_defaults.ini and Config\*.ini beside it.
        [STAThread]
        static int Main(string[] args)
        {
            string[] runnerArgs = new string[args.Length + 3];
            runnerArgs[0] = typeof(Program).Assembly.Location;
            runnerArgs[1] = "-nologo";
            runnerArgs[2] = "-noresult";
            args.CopyTo(runnerArgs, 3);
            return NUnit.ConsoleRunner.Runner.Main(runnerArgs);
        }
    }
}
