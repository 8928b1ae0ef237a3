using System;
using System.Text;
using System.IO;

namespace Beldevo.Year_2017_Rep.DataAccess.DataHelper
{
    /// <summary>
    /// Reads a delimited text file whose first line is the table name and second line the column
    /// header.
    /// </summary>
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
            // On an empty file TableName stays null, and Header is null too.
            if (!reader.EndOfStream)
            {
                TableName = reader.ReadLine();
            }

            Header = GetLineValue();
        }

        /// <summary>
        /// Returns null once the stream is exhausted; StringSplitOptions.None keeps empty fields,
        /// so column positions stay aligned.
        /// </summary>
        protected string[] GetLineValue()
        {
            string[] lineValue = null;

            if (!reader.EndOfStream)
            {
                lineValue = reader.ReadLine().Split(separator, StringSplitOptions.None);
            }
            return lineValue;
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
