/*
 * Drives the launcher window through keyboard-binding scenarios and checks both the rows on screen
 * and what Apply writes to the saved settings. The row assertions expect each row's cell texts
 * joined by single spaces, e.g. "Pause Escape", and messages are checked by the caption texts that
 * AnswerMessages collects while it answers them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NUnit.Framework;

namespace EvlaRix.Tests
{
    /// <summary>The keyboard bindings: the list, Assign, Unmap, Reset and the presets.</summary>
    [TestFixture]
    public class ControlsTests : WindowTest
    {
        [Test]
        public void KeyboardListIsFilledAtStartWithoutHiddenControlsAndTheFirstRowLocked()
        {
            Main window = Start();
            ListView list = Find<ListView>(window, "ControlView");

            // 29 rows with no "Debug Camera" row means the hidden control is left out; row 11 is
            // the analog Steer control, which starts unassigned.
            Assert.AreEqual(29, list.Items.Count);
            Assert.AreEqual("Pause Escape", Rows(window, "ControlView")[1]);
            Assert.AreEqual("Steer (Analog) Unassigned", Rows(window, "ControlView")[11]);
            Assert.IsNull(Row(window, "ControlView", "Debug Camera"));
            Assert.AreEqual(Color.Gray, list.Items[0].ForeColor);

            // The gray first row is locked: selecting it is expected to be undone once the window
            // has been pumped, leaving nothing selected and Unmap disabled.
            list.Items[0].Selected = true;
            Pump(20);
            Assert.AreEqual(0, list.SelectedItems.Count);
            Assert.IsFalse(Find<Button>(window, "buttonUnmapControl").Enabled);
        }

        [Test]
        public void AssignStoresThePressedKeyAndRefusesAnalogControlsAndTakenKeys()
        {
            Main window = Start();

            SelectRow(window, "ControlView", "Look Back");
            PressKey(window, Keys.Q);
            Assert.AreEqual("Q", Find<Label>(window, "labelPressButtonOrMoveAnalogStick").Text);
            Click(window, "buttonAssignControlMapping");
            Assert.AreEqual("Q", Row(window, "ControlView", "Look Back").SubItems[1].Text);

            // W is expected to belong to another control already, so assigning it gives one Error
            // message and Look Back keeps Q.
            PressKey(window, Keys.W);
            Assert.AreEqual(new[] { "Error" }, AnswerMessages(delegate { Click(window, "buttonAssignControlMapping"); }).ToArray());
            Assert.AreEqual("Q", Row(window, "ControlView", "Look Back").SubItems[1].Text);

            // An analog control refuses a keyboard key, so Steer stays Unassigned.
            SelectRow(window, "ControlView", "Steer (Analog)");
            PressKey(window, Keys.J);
            Assert.AreEqual(new[] { "Error" }, AnswerMessages(delegate { Click(window, "buttonAssignControlMapping"); }).ToArray());
            Assert.AreEqual("Unassigned", Row(window, "ControlView", "Steer (Analog)").SubItems[1].Text);

            Click(window, "buttonApplyChanges");
            // (int)Keys.Q is 81; the test takes Control_4 as Look Back's section and Control_12 as
            // Steer's, with -1 meaning no key.
            Assert.AreEqual((int)Keys.Q, SavedConfig().ReadParamInt("Control_4", "Keyboard"));
            Assert.AreEqual(-1, SavedConfig().ReadParamInt("Control_12", "Keyboard"));
        }

        [Test]
        public void ResetRestoresTheSelectedControlsDefault()
        {
            Main window = Start();
            SelectRow(window, "ControlView", "Pause");
            PressKey(window, Keys.P);
            Click(window, "buttonAssignControlMapping");
            Click(window, "buttonApplyChanges");

            // Reset brings back the default Escape, and Apply is enabled again because that
            // differs from the P that was just saved.
            SelectRow(window, "ControlView", "Pause");
            Click(window, "buttonResetToDefault");
            Assert.AreEqual("Escape", Row(window, "ControlView", "Pause").SubItems[1].Text);
            Assert.IsTrue(Find<Button>(window, "buttonApplyChanges").Enabled);
        }

        [Test]
        public void KeyboardPresetsAreOfferedAndSetTheirKeys()
        {
            Main window = Start();
            // Five presets in all: the first two are offered for the keyboard and the last three
            // are not.
            Assert.AreEqual(new[] { true, true, false, false, false }, OfferedPresets(window));

            ApplyPreset(window, 1);
            Assert.AreEqual("Up", Row(window, "ControlView", "Throttle").SubItems[1].Text);
            // The number-row 1 key is shown by its Keys name, D1.
            Assert.AreEqual("D1", Row(window, "ControlView", "Trick 1").SubItems[1].Text);
            Assert.IsTrue(Find<Button>(window, "buttonApplyChanges").Enabled);

            // Switching back to preset 0 replaces the keys that preset 1 set.
            ApplyPreset(window, 0);
            Assert.AreEqual("W", Row(window, "ControlView", "Throttle").SubItems[1].Text);
        }
    }
}
