/*
 * Checks the first start, which copies config_defaults.ini unchanged into the user config and
 * shows English texts, and checks that starting without that file shows exactly one message
 * captioned Error.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace EvlaRix.Tests
{
    [TestFixture]
    public class StartTests : WindowTest
    {
        [Test]
        public void FirstStartMakesTheUserConfigFromTheDefaultsAndShowsEnglish()
        {
            Main window = Start();

            Assert.AreEqual(File.ReadAllText(Path.Combine(Application.StartupPath, "config_defaults.ini")), File.ReadAllText(ConfigFile));
            Assert.AreEqual("Game Settings", window.Text);
            Assert.AreEqual("Graphics", Find<TabControl>(window, "tabControlMain").TabPages[0].Text);
            Assert.AreEqual("Launch Game", Find<Button>(window, "buttonLaunchGame").Text);
        }

        [Test]
        public void MissingDefaultsGiveTheErrorMessage()
        {
            string defaults = Path.Combine(Application.StartupPath, "config_defaults.ini");
            // The file is moved aside and moved back in finally, so later tests, which read the
            // same startup folder, still find it.
            File.Move(defaults, defaults + ".away");
            try
            {
                Assert.AreEqual(new[] { "Error" }, AnswerMessages(delegate { Start(); }).ToArray());
            }
            finally
            {
                File.Move(defaults + ".away", defaults);
            }
        }
    }
}
