// Stand-in for SlimDX (DirectX), which is Windows-only: the machine's display adapters and
// gamepad are read from a plain text file, named by SLIMDX_HARDWARE, else hardware.txt beside
// this library. Only the members that the launcher calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SlimDX
{
    public struct Result
    {
        private bool mFailure;

        /// <summary>
        /// The Result here carries only a failure flag, and default(Result) counts as success; the
        /// real SlimDX Result also carries an error code and a description.
        /// </summary>
        internal Result(bool failure)
        {
            mFailure = failure;
        }

        public bool IsFailure
        {
            get { return mFailure; }
        }

        /// <summary>The result of the last call made through this library.</summary>
        public static Result Last { get; internal set; }
    }

    /// <summary>One reading of the hardware file, made afresh each time the hardware is asked.</summary>
    internal class Hardware
    {
        public List<Direct3D9.AdapterInformation> Adapters = new List<Direct3D9.AdapterInformation>();
        public string GamepadName;
        public bool[] Buttons = new bool[13];
        public Dictionary<string, int> Axes = new Dictionary<string, int>();
        public int PointOfView = -1;

        public static Guid GuidOf(string gamepadName)
        {
            return new Guid(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(gamepadName)));
        }

        public static Hardware Read()
        {
            string path = Environment.GetEnvironmentVariable("SLIMDX_HARDWARE");
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(Path.GetDirectoryName(typeof(Hardware).Assembly.Location), "hardware.txt");
            }

            Hardware hardware = new Hardware();
            Direct3D9.AdapterInformation adapter = null;
            foreach (string fileLine in File.ReadAllLines(path))
            {
                string[] words = fileLine.Split('#')[0].Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                string rest = string.Join(" ", words, 1, words.Length - 1);
                switch (words[0])
                {
                    case "adapter":
                        adapter = new Direct3D9.AdapterInformation(hardware.Adapters.Count, rest);
                        hardware.Adapters.Add(adapter);
                        break;
                    case "current":
                        adapter.CurrentDisplayMode = ParseMode(rest);
                        break;
                    case "mode":
                        adapter.Modes.Add(ParseMode(rest));
                        break;
                    case "hwtl":
                        adapter.HardwareTransformAndLight = (rest == "yes");
                        break;
                    case "gamepad":
                        hardware.GamepadName = rest;
                        break;
                    case "buttons":
                        for (int i = 1; i < words.Length; i++)
                        {
                            hardware.Buttons[int.Parse(words[i])] = true;
                        }
                        break;
                    case "x":
                    case "y":
                    case "z":
                    case "rx":
                    case "ry":
                        hardware.Axes[words[0]] = int.Parse(rest);
                        break;
                    case "pov":
                        hardware.PointOfView = int.Parse(rest);
                        break;
                    default:
                        throw new FormatException(path + ": unknown line '" + fileLine + "'");
                }
            }
            return hardware;
        }

        // "<width>x<height>@<refresh rate>", e.g. 1920x1080@60
        private static Direct3D9.DisplayMode ParseMode(string text)
        {
            string[] numbers = text.Split('x', '@');
            return new Direct3D9.DisplayMode(int.Parse(numbers[0]), int.Parse(numbers[1]), int.Parse(numbers[2]));
        }
    }
}
