/*
 * Checks the audio choice, the language switch and the Launch Game button, each through what the
 * window shows and what SavedConfig reads back. The language and audio tests also start a second
 * window to prove the saved choice is used at the next start.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace EvlaRix.Tests
{
    /// <summary>Audio, language and Launch Game.</summary>
    [TestFixture]
    public class LaunchTests : WindowTest
    {
        [Test]
        public void SoftwareAudioIsSaved()
        {
            Main window = Start();
            // Choosing software audio saves HardwareAcceleration as false, and the next window
            // starts with the same choice.
            Find<RadioButton>(window, "audioSoftwareAudio").Checked = true;
            Click(window, "buttonApplyChanges");
            Assert.IsFalse(SavedConfig().ReadParamBool("Audio", "HardwareAcceleration"));
            Assert.IsTrue(Find<RadioButton>(Start(), "audioSoftwareAudio").Checked);
        }

        [Test]
        public void AnotherLanguageSwitchesTextsMessagesAndTheKeyboardListAndIsUsedAtTheNextStart()
        {
            Main window = Start();
            // Index 3 is German: titles, tabs, buttons, the Unassigned text and the message
            // caption change, while key names such as Escape stay as they are.
            Find<ComboBox>(window, "LanguageList").SelectedIndex = 3;

            Assert.AreEqual("Spieleinstellungen", window.Text);
            Assert.AreEqual("Grafik", Find<TabControl>(window, "tabControlMain").TabPages[0].Text);
            Assert.AreEqual("Zurücksetzen", Find<Button>(window, "buttonResetToDefault").Text);
            Assert.AreEqual("Pause Escape", Rows(window, "ControlView")[1]);
            Assert.AreEqual("Nicht belegt", Row(window, "ControlView", "Look Back").SubItems[1].Text);
            SelectRow(window, "ControlView", "Steer (Analog)");
            Assert.AreEqual(new[] { "Fehler" }, AnswerMessages(delegate { Click(window, "buttonAssignControlMapping"); }).ToArray());

            Click(window, "buttonApplyChanges");
            // The language is saved as its code, "de", and the next start maps it back to index 3.
            Assert.AreEqual("de", SavedConfig().ReadParamString("Language", "DefaultLanguage"));
            Main next = Start();
            Assert.AreEqual("Spieleinstellungen", next.Text);
            Assert.AreEqual(3, Find<ComboBox>(next, "LanguageList").SelectedIndex);
        }

        [Test]
        public void LaunchGameSavesStartsTheGameAndCloses()
        {
            Main window = Start();
            SelectRow(window, "DisplayModeView", "1600");
            // Launch is expected to save first, since DisplayWidth 1600 is read only after the
            // click, and then to close or hide the window.
            Click(window, "buttonLaunchGame");

            Assert.IsTrue(window.IsDisposed || !window.Visible);
            Assert.AreEqual(1600, SavedConfig().ReadParamInt("Display", "DisplayWidth"));
        }

        [Test]
        public void LaunchGameWithoutTheGameShowsTheErrorAndStays()
        {
            // Every other .exe beside the tests is renamed to .exe.away, so the launcher finds no
            // game to start.
            string[] games = Directory.GetFiles(Application.StartupPath, "*.exe");
            foreach (string game in games)
            {
                if (!game.EndsWith("EvlaRix.exe") && !game.EndsWith("EvlaRix.Tests.exe"))
                {
                    File.Move(game, game + ".away");
                }
            }
            try
            {
                Main window = Start();
                Assert.AreEqual(new[] { "Error" }, AnswerMessages(delegate { Click(window, "buttonLaunchGame"); }).ToArray());
                Assert.IsTrue(window.Visible);
            }
            finally
            {
                // Runs even when an assertion fails; cutting the 5 characters of ".away" gives
                // back the name, e.g. "Game.exe.away" becomes "Game.exe".
                foreach (string away in Directory.GetFiles(Application.StartupPath, "*.away"))
                {
                    File.Move(away, away.Substring(0, away.Length - 5));
                }
            }
        }
    }
}
