/*
 * Gives each test its own user folder and hardware file, starts windows, and drives them through
 * clicks, keys, list selections and the preset menu, pumping messages after each step so handlers
 * run. mFolder and mWindows are shared by setup, Start and teardown, so Start works only after
 * StartFresh has run. Message boxes are closed by a timer while the action runs, and saved
 * settings are read back from disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace EvlaRix.Tests
{
    /// <summary>
    /// Each test starts in a fresh user folder (XDG_DATA_HOME) with a hardware file of its own
    /// for the SlimDX stand-in, and drives the window as a user does.
    /// </summary>
    public abstract class WindowTest
    {
        /// <summary>
        /// One adapter running at 1920x1080@60 with eight modes, where 1280x720 and 1920x1080 each
        /// appear at two refresh rates.
        /// </summary>
        protected const string Monitor = "adapter Monitor\ncurrent 1920x1080@60\nhwtl yes\n" +
            "mode 640x360@60\nmode 1024x768@60\nmode 1280x720@60\nmode 1280x720@75\nmode 1600x900@60\n" +
            "mode 1920x1080@60\nmode 1920x1080@75\nmode 2560x1440@75\n";
        protected const string Gamepad = "gamepad Test Pad\n";

        /// <summary>
        /// Unique per test through a GUID, and deleted with all its contents at teardown.
        /// </summary>
        private string mFolder;
        /// <summary>
        /// Every window Start creates, so teardown disposes each one even when a test fails.
        /// </summary>
        private List<Form> mWindows = new List<Form>();

        [SetUp]
        public void StartFresh()
        {
            mFolder = Path.Combine(Path.GetTempPath(), "evlarix-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mFolder);
            // These variables are set for the whole process before any Main is built, so every
            // window in this test uses this folder and this hardware file.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(mFolder, "data"));
            Environment.SetEnvironmentVariable("SLIMDX_HARDWARE", Path.Combine(mFolder, "hardware.txt"));
            // Each test begins with Monitor; a test that needs other hardware calls SetHardware
            // before Start.
            SetHardware(Monitor);
        }

        [TearDown]
        public void CloseWindows()
        {
            foreach (Form window in mWindows)
            {
                window.Dispose();
            }
            // The windows are disposed first, then the folder is removed recursively with the data
            // and the hardware file.
            Directory.Delete(mFolder, true);
        }

        protected void SetHardware(string text)
        {
            File.WriteAllText(Path.Combine(mFolder, "hardware.txt"), text);
        }

        protected Main Start()
        {
            Main window = new Main();
            mWindows.Add(window);
            window.Show();
            // 120 ms covers at least two ticks of the 50 ms timer, so the window has loaded before
            // the test looks at it.
            Pump(120);
            return window;
        }

        /// <summary>Lets the window handle its events and its 50 ms input timer for a while.</summary>
        protected static void Pump(int milliseconds)
        {
            // The timing is by wall clock, so a slow machine gets fewer DoEvents rounds in the
            // same time.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>Finds a control by name and opens the page it is on, as a user looks at it.</summary>
        protected static T Find<T>(Form window, string name) where T : Control
        {
            // The search covers all nested children and takes the first match; an unknown name
            // throws an index error.
            Control control = window.Controls.Find(name, true)[0];
            // Each TabPage among the ancestors is selected in its own TabControl, so nested tabs
            // are opened too.
            for (Control parent = control.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is TabPage)
                {
                    ((TabControl)parent.Parent).SelectedTab = (TabPage)parent;
                }
            }
            return (T)control;
        }

        protected static void Click(Form window, string buttonName)
        {
            Find<Button>(window, buttonName).PerformClick();
            Pump(20);
        }

        protected static void PressKey(Form window, Keys key)
        {
            // OnKeyDown is protected, so reflection calls it on the form, which raises its KeyDown
            // handlers as a key press would.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { new KeyEventArgs(key) });
            Pump(120);
        }

        /// <summary>Opens the preset drop-down and tells which presets it offers, in menu order.</summary>
        protected static bool[] OfferedPresets(Form window)
        {
            ToolStripSplitButton presets = Presets(window);
            // The button click lets the window's handler run before the items are read; each entry
            // is true where the item is Available and false where it is hidden.
            presets.PerformButtonClick();
            Pump(20);
            bool[] offered = new bool[presets.DropDownItems.Count];
            for (int i = 0; i < offered.Length; i++)
            {
                offered[i] = presets.DropDownItems[i].Available;
            }
            // Closing the menu means later steps start with it shut.
            presets.HideDropDown();
            return offered;
        }

        protected static void ApplyPreset(Form window, int menuIndex)
        {
            // menuIndex counts hidden items too, matching the indices OfferedPresets returns.
            Presets(window).DropDownItems[menuIndex].PerformClick();
            Pump(20);
        }

        private static ToolStripSplitButton Presets(Form window)
        {
            return (ToolStripSplitButton)Find<ToolStrip>(window, "toolStripApplyPreset").Items[0];
        }

        protected static ListViewItem Row(Form window, string listName, string firstColumn)
        {
            foreach (ListViewItem item in Find<ListView>(window, listName).Items)
            {
                if (item.Text == firstColumn)
                {
                    return item;
                }
            }
            return null;
        }

        protected static void SelectRow(Form window, string listName, string firstColumn)
        {
            Row(window, listName, firstColumn).Selected = true;
            Pump(20);
        }

        /// <summary>The rows of a list, each as its shown columns joined by spaces.</summary>
        protected static List<string> Rows(Form window, string listName)
        {
            List<string> rows = new List<string>();
            ListView list = Find<ListView>(window, listName);
            foreach (ListViewItem item in list.Items)
            {
                // One entry per column header, read from the row's sub-items in the same order.
                string[] columns = new string[list.Columns.Count];
                for (int i = 0; i < columns.Length; i++)
                {
                    columns[i] = item.SubItems[i].Text;
                }
                rows.Add(string.Join(" ", columns));
            }
            return rows;
        }

        /// <summary>Runs the action, closing each message box it opens; returns their captions.</summary>
        protected static List<string> AnswerMessages(Action action)
        {
            List<string> captions = new List<string>();
            // A Windows Forms timer ticks on this thread's message loop, so it still runs while a
            // modal box inside action pumps messages; every 100 ms, each open form other than Main
            // is recorded and closed.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();
            closer.Interval = 100;
            closer.Tick += delegate
            {
                foreach (Form form in OpenForms())
                {
                    if (!(form is Main))
                    {
                        captions.Add(form.Text);
                        form.Close();
                    }
                }
            };
            closer.Start();
            action();
            // Stopping here keeps the timer from closing forms that later steps open.
            closer.Stop();
            return captions;
        }

        private static List<Form> OpenForms()
        {
            List<Form> forms = new List<Form>();
            // The forms are copied first because closing a form changes Application.OpenForms
            // during the loop.
            foreach (Form form in Application.OpenForms)
            {
                forms.Add(form);
            }
            return forms;
        }

        protected string ConfigFile
        {
            // config.ini is searched at any depth under the data folder and the first match is
            // used; the index throws if it has not been written yet.
            get { return Directory.GetFiles(Path.Combine(mFolder, "data"), "config.ini", SearchOption.AllDirectories)[0]; }
        }

        protected ParameterBlockCollection SavedConfig()
        {
            // A fresh collection reads what is on disk, not what the window holds in memory.
            ParameterBlockCollection config = new ParameterBlockCollection();
            config.LoadFile(ConfigFile);
            return config;
        }
    }
}
