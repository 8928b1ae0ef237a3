/*
 * Reads a UTF-8 delimited text file whose first line is a table name and whose second line is a
 * header, and exposes both. Subclasses can read further lines as arrays of split fields. The
 * constructor opens the stream and reads those first two lines, so every later GetLineValue call
 * returns a data row.
 */
using System;
using System.Text;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Beldevo.Year_2017_Rep.DataAccess.DataHelper
{
    class FileDataReader : IDisposable
    {
        private string filePath;

        protected StreamReader reader;

        protected string[] separator;

        protected string[] currentLineValues;

        private string _TableName;
        public string TableName
        {
            get { return _TableName; }
            private set { _TableName = value; }
        }

        private string[] _Header;
        public string[] Header
        {
            get { return _Header; }
            private set { _Header = value; }
        }

        private string _FieldTerminator;
        public string FieldTerminator
        {
            get { return _FieldTerminator; }
            private set { _FieldTerminator = value; }
        }

        public FileDataReader(string filePath, string fieldTerminator = ",")
        {
            this.filePath = filePath;
            FieldTerminator = fieldTerminator;
            separator = new string[] { fieldTerminator };
            reader = new StreamReader(filePath, Encoding.UTF8);
            // On an empty file, TableName and Header both stay null.
            if (!reader.EndOfStream)
            {
                TableName = reader.ReadLine();
            }

            Header = GetLineValue();
        }

        protected string[] GetLineValue()
        {
            string[] lineValue = null;

            // Returns null once the stream is exhausted, which callers can use as the end-of-data
            // signal.
            if (!reader.EndOfStream)
            {
                lineValue = SplitLine(reader.ReadLine(), FieldTerminator);
            }
            return lineValue;
        }

        /// <summary>
        /// A backslash, the terminator and line breaks in a value come escaped with a backslash (as
        /// FileDataWriter writes them), so the line is split only at unescaped terminators and the
        /// escapes are then undone; empty fields are kept.
        /// </summary>
        internal static string[] SplitLine(string line, string fieldTerminator)
        {
            // The lookbehind accepts only terminators preceded by an even count of backslashes, so
            // "a\,b,c" with "," splits into "a\,b" and "c". The replace then turns "\," into ","
            // (giving "a,b"), "\r" and "\n" into line breaks, and "\\" into a single backslash.
            return Regex.Split(line, @"(?<=(?<!\\)(?:\\\\)*)" + Regex.Escape(fieldTerminator))
                .Select(field => Regex.Replace(field, @"\\(.)", m => m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value)).ToArray();
        }

        public void Close()
        {
            reader.Close();
        }

        public void Dispose()
        {
            reader.Dispose();
        }

    }

}
