using System.Collections.Generic;
using System.IO;
using System.Text;

namespace IxvoLia.Unity
{
    /// <summary>
    /// The settings of setting.ini: one "key=value" a line. Lines without '=' (blank lines, comments,
    /// [section] heads) are kept as they are when the file is written back.
    /// </summary>
    public class ConfigReader
    {
        private string _FilePath;
        private readonly List<string> _Lines = new List<string>();

        /// <summary>
        /// Reads the file; a file that does not exist yet gives no settings (it is created by SaveToOriginal).
        /// </summary>
        public void Load(string filePath)
        {
            _FilePath = filePath;
            _Lines.Clear();
            if (File.Exists(filePath))
            {
                _Lines.AddRange(File.ReadAllLines(filePath, Encoding.UTF8));
            }
        }

        /// <summary>
        /// The value of the key, or null when the file has no such key. Setting a key that is not there adds it.
        /// </summary>
        public string this[string key]
        {
            get
            {
                int index = IndexOf(key);
                if (index < 0)
                {
                    return null;
                }
                string line = _Lines[index];
                return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            set
            {
                int index = IndexOf(key);
                if (index < 0)
                {
                    _Lines.Add(key + "=" + value);
                }
                else
                {
                    _Lines[index] = key + "=" + value;
                }
            }
        }

        /// <summary>
        /// Writes the settings back to the file they were loaded from.
        /// </summary>
        public void SaveToOriginal()
        {
            File.WriteAllLines(_FilePath, _Lines, Encoding.UTF8);
        }

        private int IndexOf(string key)
        {
            for (int i = 0; i < _Lines.Count; i++)
            {
                int eq = _Lines[i].IndexOf('=');
                if (eq > 0 && string.Compare(_Lines[i].Substring(0, eq).Trim(), key, true) == 0)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
