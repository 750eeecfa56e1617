/*
 * Runs the Main form's message loop on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace EvlaRix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Main());
        }
    }
}
