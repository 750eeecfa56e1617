/*
 * Exercises the gamepad side of the controls tab by rewriting the hardware text while a window is
 * open. Because the stubbed DirectInput reads that text again on each poll, a new SetHardware call
 * acts as a button press, a stick move, a plug-in or an unplug once the window has been pumped.
 * Each SetHardware replaces the whole text, so the input set by the call before it is released.
 */
using System;
using System.Windows.Forms;
using NUnit.Framework;

namespace EvlaRix.Tests
{
    /// <summary>A gamepad plugged in, its inputs assigned, its presets and Unmap, and pulled out.</summary>
    [TestFixture]
    public class GamepadTests : WindowTest
    {
        /// <summary>
        /// Checks that the control type list is enabled, which means the gamepad was found at
        /// start, before switching it to index 1, the gamepad bindings.
        /// </summary>
        private Main StartInGamepadMode()
        {
            SetHardware(Monitor + Gamepad);
            Main window = Start();
            Assert.IsTrue(Find<ComboBox>(window, "ControlTypeList").Enabled);
            Find<ComboBox>(window, "ControlTypeList").SelectedIndex = 1;
            Pump(20);
            return window;
        }

        [Test]
        public void HeldButtonIsShownAndAssignedMismatchesAndTakenInputsRefusedAndPullingResetsTheList()
        {
            Main window = StartInGamepadMode();
            // In gamepad mode Pause defaults to Button Start.
            Assert.AreEqual("Pause Button Start", Rows(window, "ControlView")[1]);

            SelectRow(window, "ControlView", "Look Back");
            // Holding button 2 is expected to show as Button X in the label, and Assign stores
            // that.
            SetHardware(Monitor + Gamepad + "buttons 2\n");
            Pump(150);
            Assert.AreEqual("Button X", Find<Label>(window, "labelPressButtonOrMoveAnalogStick").Text);
            Click(window, "buttonAssignControlMapping");
            Assert.AreEqual("Button X", Row(window, "ControlView", "Look Back").SubItems[1].Text);

            // Moving the left stick's X axis shows in the label, but Look Back is not analog, so
            // Assign refuses it with one Error.
            SetHardware(Monitor + Gamepad + "x -1000\n");
            Pump(150);
            Assert.AreEqual("Left Analog Stick - X Axis", Find<Label>(window, "labelPressButtonOrMoveAnalogStick").Text);
            Assert.AreEqual(new[] { "Error" }, AnswerMessages(delegate { Click(window, "buttonAssignControlMapping"); }).ToArray());

            // Button 7 is expected to be bound to another control already, so it is refused and
            // Look Back keeps Button X.
            SetHardware(Monitor + Gamepad + "buttons 7\n");
            Pump(150);
            Assert.AreEqual(new[] { "Error" }, AnswerMessages(delegate { Click(window, "buttonAssignControlMapping"); }).ToArray());
            Assert.AreEqual("Button X", Row(window, "ControlView", "Look Back").SubItems[1].Text);

            // A point-of-view value is in hundredths of a degree, so 27000 is 270°, the left d-pad
            // direction; the label is expected to name the d-pad, not the z axis.
            SetHardware(Monitor + Gamepad + "pov 27000\nz 900\n");
            Pump(150);
            Assert.AreEqual("Button Dpad Left", Find<Label>(window, "labelPressButtonOrMoveAnalogStick").Text);

            // With no gamepad line the stub reports the device as not attached, and the window is
            // expected to fall back to the keyboard list and disable the type choice.
            SetHardware(Monitor);
            Pump(150);
            Assert.AreEqual(0, Find<ComboBox>(window, "ControlTypeList").SelectedIndex);
            Assert.IsFalse(Find<ComboBox>(window, "ControlTypeList").Enabled);
            Assert.AreEqual("Pause Escape", Rows(window, "ControlView")[1]);
        }

        [Test]
        public void GamepadPluggedInAfterStartIsFound()
        {
            Main window = Start();
            // With no gamepad at start, the type list is disabled until one appears in the
            // hardware text.
            Assert.IsFalse(Find<ComboBox>(window, "ControlTypeList").Enabled);
            SetHardware(Monitor + Gamepad);
            Pump(150);
            Assert.IsTrue(Find<ComboBox>(window, "ControlTypeList").Enabled);
        }

        [Test]
        public void GamepadPresetsAreOfferedAndSetTheirInputs()
        {
            Main window = StartInGamepadMode();
            // Presets 2 to 4 are the gamepad ones.
            Assert.AreEqual(new[] { false, false, true, true, true }, OfferedPresets(window));

            ApplyPreset(window, 3);
            Assert.AreEqual("Right Analog Stick - X Axis", Row(window, "ControlView", "Steer (Analog)").SubItems[1].Text);
            Assert.AreEqual("Button LB", Row(window, "ControlView", "Trick Modifier").SubItems[1].Text);
            Assert.IsTrue(Find<Button>(window, "buttonApplyChanges").Enabled);

            ApplyPreset(window, 4);
            Assert.AreEqual("Left Analog Stick - X Axis", Row(window, "ControlView", "Steer (Analog)").SubItems[1].Text);
        }

        [Test]
        public void UnmapClearsTheKeyAndKeepsTheGamepadBinding()
        {
            Main window = StartInGamepadMode();
            SelectRow(window, "ControlView", "Pause");
            SetHardware(Monitor + Gamepad + "buttons 2\n");
            Pump(150);
            Click(window, "buttonAssignControlMapping");
            Assert.AreEqual("Button X", Row(window, "ControlView", "Pause").SubItems[1].Text);

            // Unmap in keyboard mode clears only the key; switching back to the gamepad shows that
            // its Button X binding is stored separately.
            Find<ComboBox>(window, "ControlTypeList").SelectedIndex = 0;
            SelectRow(window, "ControlView", "Pause");
            Click(window, "buttonUnmapControl");
            Assert.AreEqual("Unassigned", Row(window, "ControlView", "Pause").SubItems[1].Text);

            Find<ComboBox>(window, "ControlTypeList").SelectedIndex = 1;
            Pump(20);
            Assert.AreEqual("Button X", Row(window, "ControlView", "Pause").SubItems[1].Text);
        }
    }
}
