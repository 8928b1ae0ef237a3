using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Beldevo.Unity
{
    /// <summary>
    /// Reads the key=value lines of an ini file such as setting.ini. Values are read and set by key
    /// (e.g. "packagepath") and written back to the file they were loaded from.
    /// </summary>
    public class ConfigReader
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private string path;

        /// <summary>
        /// Loads the file; a file that does not exist yet gives an empty setting, which
        /// SaveToOriginal creates.
        /// </summary>
        public void Load(string path)
        {
            this.path = path;
            values.Clear();
            if (!File.Exists(path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string text = line.Trim();
                int index = text.IndexOf('=');
                if (text.StartsWith(";") || text.StartsWith("#") || text.StartsWith("[") || index <= 0)
                {
                    continue;
                }
                values[text.Substring(0, index).Trim()] = text.Substring(index + 1).Trim();
            }
        }

        /// <summary>
        /// The value of a key, or null when the file does not hold it.
        /// </summary>
        public string this[string key]
        {
            get
            {
                string value;
                return values.TryGetValue(key, out value) ? value : null;
            }
            set { values[key] = value; }
        }

        /// <summary>
        /// Writes the values back to the file they were loaded from.
        /// </summary>
        public void SaveToOriginal()
        {
            var lines = new List<string>();
            foreach (var item in values)
            {
                lines.Add(item.Key + "=" + item.Value);
            }
            File.WriteAllLines(path, lines, Encoding.UTF8);
        }
    }
}
