/*
 * Checks that picking a display mode and pressing Apply writes it to the user config and that a
 * second window reads it back, and checks the rules ParameterBlockCollection keeps when reading,
 * adding and ordering keys. Both tests run in the fresh folder WindowTest prepares before each
 * test.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace EvlaRix.Tests
{
    /// <summary>Apply, and the settings file's rules that every saved setting rests on.</summary>
    [TestFixture]
    public class SettingsTests : WindowTest
    {
        [Test]
        public void ApplySavesThePickedModeAndANewWindowReadsItBack()
        {
            Main window = Start();
            Button apply = Find<Button>(window, "buttonApplyChanges");
            // Apply starts disabled because nothing has changed yet; choosing a row enables it,
            // and applying disables it again.
            Assert.IsFalse(apply.Enabled);

            // The Monitor list has only one mode whose first column is 1600, so this picks
            // 1600x900 at 60 Hz.
            SelectRow(window, "DisplayModeView", "1600");
            Assert.IsTrue(apply.Enabled);
            Click(window, "buttonApplyChanges");

            Assert.IsFalse(apply.Enabled);
            Assert.AreEqual("1600x900 @ 60Hz", Find<Label>(window, "labelCurrentGraphicsSettings").Text);
            ParameterBlockCollection saved = SavedConfig();
            Assert.AreEqual(1600, saved.ReadParamInt("Display", "DisplayWidth"));
            Assert.AreEqual(900, saved.ReadParamInt("Display", "DisplayHeight"));
            Assert.AreEqual(1, saved.ReadParamInt("Display", "Version"));
            Assert.AreEqual("Pause", saved.ReadParamString("Control_2", "DescriptionText"));

            Main next = Start();
            // Rows joins each row's shown columns, so "1600 900 60" means the new window selected
            // the saved mode when it started.
            Assert.AreEqual("1600 900 60", Rows(next, "DisplayModeView")[Find<ListView>(next, "DisplayModeView").SelectedIndices[0]]);
            Assert.AreEqual("1600x900 @ 60Hz", Find<Label>(next, "labelCurrentGraphicsSettings").Text);
        }

        [Test]
        public void CollectionReadsMissingKeysAsEmptyAddsKeysInTheirSectionAndKeepsOrder()
        {
            string file = Path.GetTempFileName();
            // "name=x=y" splits at the first '=' only, so its value is "x=y", and the blank line
            // ends section B.
            File.WriteAllText(file, "[B]\nkey=True\nnumber=7\n\n[A]\nname=x=y\n");
            ParameterBlockCollection collection = new ParameterBlockCollection();
            collection.LoadFile(file);

            // A missing key or section reads as "" or 0, and "x=y" reads as false instead of
            // failing.
            Assert.AreEqual("", collection.ReadParamString("B", "missing"));
            Assert.AreEqual(0, collection.ReadParamInt("Missing", "number"));
            Assert.IsFalse(collection.ReadParamBool("A", "name"));
            Assert.IsTrue(collection.ReadParamBool("B", "key"));
            Assert.AreEqual("x=y", collection.ReadParamString("A", "name"));

            // A new key goes to the end of its own section, an existing key is replaced where it
            // stands, and a new section follows the last one.
            collection.WriteParam("B", "added", "1");
            collection.WriteParam("B", "number", "8");
            collection.WriteParam("C", "new", "2");
            collection.SetFilename(file, false);
            collection.SaveFile(false);
            // Every section ends with a blank line, and the Replace lets the comparison pass with
            // either line ending.
            Assert.AreEqual("[B]\nkey=True\nnumber=8\nadded=1\n\n[A]\nname=x=y\n\n[C]\nnew=2\n\n", File.ReadAllText(file).Replace("\r\n", "\n"));

            collection.LoadFile(file);
            Assert.AreEqual("", collection.ReadParamString("B", "missing"));
            Assert.AreEqual(8, collection.ReadParamInt("B", "number"));
            File.Delete(file);
        }
    }
}
