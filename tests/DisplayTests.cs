/*
 * Checks the display tab against the hardware text that the stubbed SlimDX reads: which modes each
 * filter box lets into the list, which row is preselected, and what Apply saves and the next Start
 * restores. The expectations rest on the Monitor text, whose desktop mode the tests expect to be
 * 1920x1080 at 60 Hz; SetHardware swaps in other hardware before Start.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NUnit.Framework;

namespace EvlaRix.Tests
{
    /// <summary>Adapters, the full-screen and windowed mode lists and their filter boxes.</summary>
    [TestFixture]
    public class DisplayTests : WindowTest
    {
        [Test]
        public void FullScreenListShows60HzDesktopAspectModesAndSelectsTheDesktopModeAtFirstStart()
        {
            Main window = Start();

            // Only modes at 60 Hz with the desktop's 16:9 shape are expected (1920/1080 ≈ 1.778),
            // so 1024x768 (≈ 1.333) and 2560x1440 at 75 Hz stay out until their boxes are ticked.
            Assert.AreEqual(new[] { "1280 720 60", "1600 900 60", "1920 1080 60" }, Rows(window, "DisplayModeView").ToArray());
            // Row 2 is 1920x1080, the desktop mode.
            Assert.AreEqual(2, Find<ListView>(window, "DisplayModeView").SelectedIndices[0]);
            Assert.AreEqual("1920x1080 @ 60Hz", Find<Label>(window, "labelCurrentGraphicsSettings").Text);
        }

        [Test]
        public void AllBoxesWidenTheListAndAreSavedForTheNextStart()
        {
            Main window = Start();
            Find<CheckBox>(window, "graphicsAllRefreshRates").Checked = true;
            // Ticking the refresh-rate box adds the 75 Hz mode, and the list stays in order of
            // width.
            Assert.AreEqual(new[] { "1280 720 60", "1600 900 60", "1920 1080 60", "2560 1440 75" }, Rows(window, "DisplayModeView").ToArray());

            Find<CheckBox>(window, "graphicsAllAspectRatios").Checked = true;
            // The aspect box adds the 4:3 1024x768 mode at the top, and changing either box counts
            // as a change that enables Apply.
            Assert.AreEqual(new[] { "1024 768 60", "1280 720 60", "1600 900 60", "1920 1080 60", "2560 1440 75" }, Rows(window, "DisplayModeView").ToArray());
            Assert.IsTrue(Find<Button>(window, "buttonApplyChanges").Enabled);
            Click(window, "buttonApplyChanges");

            Assert.IsTrue(SavedConfig().ReadParamBool("Display", "ShowAllRefreshRates"));
            Assert.IsTrue(SavedConfig().ReadParamBool("Display", "ShowAllAspects"));
            // A new window reads both saved boxes back, so it lists all five modes at once.
            Main next = Start();
            Assert.IsTrue(Find<CheckBox>(next, "graphicsAllRefreshRates").Checked);
            Assert.IsTrue(Find<CheckBox>(next, "graphicsAllAspectRatios").Checked);
            Assert.AreEqual(5, Rows(next, "DisplayModeView").Count);
        }

        [Test]
        public void AnotherAdapterListsItsModesAndApplySavesIt()
        {
            // Adds a second adapter after the Monitor text; its desktop mode 1280x1024 has the
            // shape 1.25, so 1024x768 (≈ 1.333) is expected to be filtered out.
            SetHardware(Monitor + "adapter Second\ncurrent 1280x1024@60\nmode 1280x1024@60\nmode 1024x768@60\n");
            Main window = Start();

            Find<ComboBox>(window, "AdapterList").SelectedIndex = 1;
            Assert.AreEqual(new[] { "1280 1024 60" }, Rows(window, "DisplayModeView").ToArray());
            Click(window, "buttonApplyChanges");

            // The adapter is saved by its index, and the next Start selects it again.
            Assert.AreEqual(1, SavedConfig().ReadParamInt("Display", "AdapterIndex"));
            Assert.AreEqual(1, Find<ComboBox>(Start(), "AdapterList").SelectedIndex);
        }

        [Test]
        public void WindowedListHasTheSizesThatFitAndSelectsTheLargest()
        {
            Main window = Start();
            Find<CheckBox>(window, "graphicsFullScreen").Checked = false;

            // 854x480 is expected in every case, but the other sizes only when they fit the
            // primary monitor's maximized window area, so the expected list depends on the machine
            // that runs the test.
            List<string> expected = new List<string> { "854 480 60" };
            int[,] sizes = { { 960, 540 }, { 1024, 576 }, { 1280, 720 }, { 1366, 768 }, { 1600, 900 }, { 1920, 1080 }, { 2048, 1152 }, { 2560, 1440 }, { 3840, 2160 } };
            for (int i = 0; i < sizes.GetLength(0); i++)
            {
                if ((sizes[i, 0] <= SystemInformation.PrimaryMonitorMaximizedWindowSize.Width) && (sizes[i, 1] <= SystemInformation.PrimaryMonitorMaximizedWindowSize.Height))
                {
                    expected.Add(sizes[i, 0] + " " + sizes[i, 1] + " 60");
                }
            }
            Assert.AreEqual(expected.ToArray(), Rows(window, "DisplayModeView").ToArray());
            // The largest size that fits, the last row, is expected to be preselected.
            Assert.AreEqual(expected.Count - 1, Find<ListView>(window, "DisplayModeView").SelectedIndices[0]);
            // The aspect box is expected to be hidden while windowed.
            Assert.IsFalse(Find<CheckBox>(window, "graphicsAllAspectRatios").Visible);
            Click(window, "buttonApplyChanges");
            Assert.IsFalse(SavedConfig().ReadParamBool("Display", "FullScreen"));
        }

        [Test]
        public void PerformanceSpeedIsFastWithHardwareTransformElseSlowWithoutACpuClock()
        {
            Main window = Start();
            SelectRow(window, "DisplayModeView", "1600");
            Click(window, "buttonApplyChanges");
            // With hardware transform and lighting ("hwtl yes"), Speed 2 is expected to be saved.
            Assert.AreEqual(2, SavedConfig().ReadParamInt("Performance", "Speed"));

            // The Replace only works while the Monitor text contains exactly "hwtl yes"; with
            // "hwtl no", Speed 0 is expected.
            SetHardware(Monitor.Replace("hwtl yes", "hwtl no"));
            window = Start();
            SelectRow(window, "DisplayModeView", "1280");
            Click(window, "buttonApplyChanges");
            Assert.AreEqual(0, SavedConfig().ReadParamInt("Performance", "Speed"));
        }
    }
}
