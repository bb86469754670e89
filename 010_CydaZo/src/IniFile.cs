using System;
using System.Collections.Generic;
using System.IO;

namespace CydaZo
{
    /// <summary>
    /// Reads and writes an INI file of [Section] headers and Key=Value lines. Section and key
    /// names match without regard to case; a write keeps every other line of the file.
    /// </summary>
    public class IniFile
    {
        public string Path;

        public IniFile(string iniPath)
        {
            // The callers build paths with '\'; on other systems use the local separator.
            Path = System.IO.Path.DirectorySeparatorChar == '\\' ? iniPath : iniPath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Returns the value of key in section, or def when the file, the section or the key is
        /// missing.
        /// </summary>
        public virtual string IniReadValue(string section, string key, string def)
        {
            if (!File.Exists(Path)) return def;
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(Path))
            {
                string line = raw.Trim();
                if (line.StartsWith("["))
                {
                    inSection = string.Equals(SectionName(line), section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                if (!inSection || line.StartsWith(";")) continue;
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(eq + 1).Trim();
            }
            return def;
        }

        /// <summary>
        /// Sets key in section to value, adding the key, or the section at the end of the file,
        /// when it is not there yet.
        /// </summary>
        public virtual void IniWriteValue(string section, string key, string value)
        {
            List<string> lines = File.Exists(Path) ? new List<string>(File.ReadAllLines(Path)) : new List<string>();
            int sectionAt = -1;
            int insertAt = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("["))
                {
                    if (sectionAt >= 0) break;
                    if (string.Equals(SectionName(line), section, StringComparison.OrdinalIgnoreCase))
                    {
                        sectionAt = i;
                        insertAt = i + 1;
                    }
                    continue;
                }
                if (sectionAt < 0) continue;
                if (line.Length > 0) insertAt = i + 1;
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    lines[i] = key + "=" + value;
                    File.WriteAllLines(Path, lines);
                    return;
                }
            }
            if (sectionAt < 0)
            {
                lines.Add("[" + section + "]");
                insertAt = lines.Count;
            }
            lines.Insert(insertAt, key + "=" + value);
            File.WriteAllLines(Path, lines);
        }

        private static string SectionName(string line)
        {
            int end = line.IndexOf(']');
            return (end > 0 ? line.Substring(1, end - 1) : line.Substring(1)).Trim();
        }
    }
}
