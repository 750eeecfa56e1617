/*
 * Loads INI-style text into an in-memory table of sections and key/value pairs, answers typed
 * reads from it and writes it back out. LoadFile feeds every parsed pair through WriteParam, so a
 * key repeated in a section keeps its first position but takes its last value. GetSection is the
 * only place that adds to mSectionNames and mSections, and it adds to both together, so SaveFile
 * writes sections and keys in first-seen order. Blank lines, comments and lines outside any
 * section are not stored, so a load followed by a save drops them. SaveFile writes to the name
 * last given by LoadFile or SetFilename.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace EvlaRix
{
    /// <summary>
    /// Settings kept as INI text: "[Section]" lines and "Key=Value" lines, held in file order.
    /// </summary>
    public class ParameterBlockCollection
    {
        /// <summary>
        /// Section names in first-seen order; SaveFile walks this list because a Dictionary does
        /// not promise any enumeration order.
        /// </summary>
        private List<string> mSectionNames = new List<string>();
        /// <summary>
        /// Each section's entries as two-element {key, value} arrays in first-written order;
        /// WriteParam updates a value by changing element 1 in place. Section and key lookups are
        /// case-sensitive.
        /// </summary>
        private Dictionary<string, List<string[]>> mSections = new Dictionary<string, List<string[]>>();
        private string mFilename = "";

        public void LoadFile(string filename)
        {
            // Both tables are cleared so that a second load replaces the earlier settings instead
            // of merging with them.
            mSectionNames.Clear();
            mSections.Clear();
            mFilename = filename;

            string section = null;
            foreach (string fileLine in File.ReadAllLines(filename))
            {
                // Trimming lets headers and keys carry surrounding spaces, e.g. "  Width = 1600 "
                // becomes key "Width", value "1600" below.
                string line = fileLine.Trim();
                int equals = line.IndexOf('=');
                // The header test runs before the '=' test, so "[a=b]" is a section named "a=b",
                // and "[]" gives a section with an empty name.
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = line.Substring(1, line.Length - 2);
                    // Registers the section even if no keys follow, so an empty section still
                    // comes back out of SaveFile.
                    GetSection(section);
                }
                else if ((section != null) && (equals > 0))
                {
                    // The equals > 0 test drops lines before the first header, lines with no '='
                    // and lines that start with '='; splitting at the first '=' keeps any later
                    // ones in the value, e.g. "Path=a=b" gives key "Path" and value "a=b".
                    WriteParam(section, line.Substring(0, equals).Trim(), line.Substring(equals + 1).Trim());
                }
            }
        }

        /// <summary>
        /// Returns the first entry matching the key, or "" when the section or the key is absent,
        /// so an empty value and a missing key read the same.
        /// </summary>
        public string ReadParamString(string section, string key)
        {
            if (mSections.ContainsKey(section))
            {
                foreach (string[] entry in mSections[section])
                {
                    if (entry[0] == key)
                    {
                        return entry[1];
                    }
                }
            }
            return "";
        }

        public int ReadParamInt(string section, string key)
        {
            int value;
            // A failed TryParse leaves value at 0, so a missing key or text such as "12px" reads
            // as 0, while "-1" reads as -1.
            int.TryParse(ReadParamString(section, key), out value);
            return value;
        }

        public bool ReadParamBool(string section, string key)
        {
            bool value;
            // bool.TryParse accepts only "true" or "false" in any letter case, so "1", "yes" and a
            // missing key all read as false.
            bool.TryParse(ReadParamString(section, key), out value);
            return value;
        }

        public void WriteParam(string section, string key, string value)
        {
            // Creates the section when it does not exist yet, placing it after every section seen
            // so far.
            List<string[]> entries = GetSection(section);
            foreach (string[] entry in entries)
            {
                if (entry[0] == key)
                {
                    entry[1] = value;
                    return;
                }
            }
            // A new key goes after the section's existing keys, so SaveFile writes it last in that
            // section.
            entries.Add(new string[] { key, value });
        }

        // createFolder: make the folder that will hold the file, if it is missing
        public void SetFilename(string filename, bool createFolder)
        {
            mFilename = filename;
            if (createFolder)
            {
                // Directory.CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(filename));
            }
        }

        // keepBackup: keep the file's previous contents as <file>.bak before it is overwritten
        public void SaveFile(bool keepBackup)
        {
            if (keepBackup && File.Exists(mFilename))
            {
                // Passing true lets the copy replace an older .bak, so only the one previous
                // version is kept.
                File.Copy(mFilename, mFilename + ".bak", true);
            }

            List<string> lines = new List<string>();
            foreach (string section in mSectionNames)
            {
                lines.Add("[" + section + "]");
                foreach (string[] entry in mSections[section])
                {
                    lines.Add(entry[0] + "=" + entry[1]);
                }
                // A blank line follows every section, including the last one.
                lines.Add("");
            }
            File.WriteAllLines(mFilename, lines.ToArray());
        }

        private List<string[]> GetSection(string section)
        {
            // The name list and the dictionary are filled together here, which keeps SaveFile's
            // loop and its mSections[section] lookup in step.
            if (!mSections.ContainsKey(section))
            {
                mSectionNames.Add(section);
                mSections[section] = new List<string[]>();
            }
            return mSections[section];
        }
    }
}
