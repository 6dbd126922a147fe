/*
 * Reads a level pack from a text file of key=value lines into public fields: a name, an author, a
 * url and an ordered list of level strings. LoadFile records the path, fills the fields line by
 * line, then sets fileLoaded only if a name and at least one level were found.
 */
namespace Vexed.Lib
{
    using System.Collections.Generic;
    using System.IO;

    public class LevelPack
    {
        public string filename;
        public string name;
        public string author;
        public string url;
        /// <summary>
        /// Kept in file order. LoadFile appends without clearing, so loading twice into one object
        /// adds both files' levels.
        /// </summary>
        public List<string> levels = new List<string>();
        public bool fileLoaded;

        public void LoadFile(string file)
        {
            this.filename = file;
            try
            {
                // One key=value a line; keys match in any case, and any other line is skipped.
                foreach (string line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq < 0)
                    {
                        continue;
                    }
                    // The value is everything after the first '=', so "level=x = 1" gives "x = 1".
                    // The key is not trimmed, so " name=P" matches nothing. A repeated name,
                    // author or url key keeps the last value.
                    string value = line.Substring(eq + 1);
                    switch (line.Substring(0, eq).ToLowerInvariant())
                    {
                        case "name":
                            this.name = value;
                            break;
                        case "author":
                            this.author = value;
                            break;
                        case "url":
                            this.url = value;
                            break;
                        case "level":
                            this.levels.Add(value);
                            break;
                    }
                }
                // For example, a file holding only "Name=No levels" leaves fileLoaded false.
                this.fileLoaded = this.name != null && this.levels.Count > 0;
            }
            catch
            {
                // A missing or unreadable file is not a pack.
                this.fileLoaded = false;
            }
        }
    }
}
