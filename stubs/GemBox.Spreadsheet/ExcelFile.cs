// Stand-in for GemBox.Spreadsheet's ExcelFile, SpreadsheetInfo, LoadOptions and SaveOptions (stubs/, see README):
// a workbook held in memory; Load and Save of .xls/.xlsx hand on to NPOI (NpoiBridge), .xps to XpsWriter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace GemBox.Spreadsheet
{
    /// <summary>The library licence call: kept as the callers make it; it stores nothing and checks nothing.</summary>
    public static class SpreadsheetInfo
    {
        public static void SetLicense(string serialKey)
        {
        }
    }

    internal enum LoadFormat { Xls, Xlsx }

    internal enum SaveFormat { Xls, Xlsx, Xps }

    public class LoadOptions
    {
        private LoadOptions(LoadFormat format) { Format = format; }
        internal LoadFormat Format { get; private set; }
        public static LoadOptions XlsDefault { get { return new LoadOptions(LoadFormat.Xls); } }
        public static LoadOptions XlsxDefault { get { return new LoadOptions(LoadFormat.Xlsx); } }
    }

    public class SaveOptions
    {
        private SaveOptions(SaveFormat format) { Format = format; }
        internal SaveFormat Format { get; private set; }
        public static SaveOptions XlsDefault { get { return new SaveOptions(SaveFormat.Xls); } }
        public static SaveOptions XlsxDefault { get { return new SaveOptions(SaveFormat.Xlsx); } }
        public static SaveOptions XpsDefault { get { return new SaveOptions(SaveFormat.Xps); } }

        internal static SaveOptions FromPath(string path)
        {
            string ext = (Path.GetExtension(path) ?? string.Empty).ToLowerInvariant();
            if (ext == ".xls") return XlsDefault;
            if (ext == ".xps") return XpsDefault;
            return XlsxDefault;
        }
    }

    public class ExcelFile
    {
        private readonly ExcelWorksheetCollection worksheets;

        public ExcelFile()
        {
            worksheets = new ExcelWorksheetCollection(this);
        }

        public ExcelWorksheetCollection Worksheets { get { return worksheets; } }

        /// <summary>Whether the workbook's structure is protected (kept in .xlsx files).</summary>
        public bool Protected { get; set; }

        /// <summary>Reads an .xls or .xlsx file; the format is told from the file's content.</summary>
        public static ExcelFile Load(string path)
        {
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return NpoiBridge.Load(stream);
            }
        }

        public static ExcelFile Load(string path, LoadOptions options)
        {
            return Load(path);
        }

        public static ExcelFile Load(Stream stream, LoadOptions options)
        {
            return NpoiBridge.Load(stream);
        }

        /// <summary>Writes the workbook; the format follows the extension (.xls, .xps, else .xlsx).</summary>
        public void Save(string path)
        {
            Save(path, SaveOptions.FromPath(path));
        }

        public void Save(string path, SaveOptions options)
        {
            if (options.Format == SaveFormat.Xps)
            {
                XpsWriter.Save(this, path);
                return;
            }
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                NpoiBridge.Save(this, stream, options.Format == SaveFormat.Xls);
            }
        }

        public void Save(Stream stream, SaveOptions options)
        {
            if (options.Format == SaveFormat.Xps)
            {
                throw new NotSupportedException("XPS is written to a file path only.");
            }
            NpoiBridge.Save(this, stream, options.Format == SaveFormat.Xls);
        }

        /// <summary>Prints every worksheet on the default printer.</summary>
        public void Print()
        {
            Print(null);
        }

        /// <summary>Prints every worksheet on the named printer (null or empty: the default printer).</summary>
        public void Print(string printerName)
        {
            XpsWriter.Print(this, printerName);
        }
    }

    public class ExcelWorksheetCollection : IEnumerable<ExcelWorksheet>
    {
        private readonly List<ExcelWorksheet> items = new List<ExcelWorksheet>();
        private readonly ExcelFile parent;
        private ExcelWorksheet active;

        internal ExcelWorksheetCollection(ExcelFile parent)
        {
            this.parent = parent;
        }

        public int Count { get { return items.Count; } }

        public ExcelWorksheet this[int index] { get { return items[index]; } }

        public ExcelWorksheet this[string name]
        {
            get
            {
                var sheet = items.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
                if (sheet == null) throw new ArgumentException("No worksheet named " + name);
                return sheet;
            }
        }

        /// <summary>The sheet shown on opening; the first sheet unless one was set.</summary>
        public ExcelWorksheet ActiveWorksheet
        {
            get { return active != null && items.Contains(active) ? active : (items.Count > 0 ? items[0] : null); }
            set { active = value; }
        }

        public ExcelWorksheet Add(string name)
        {
            if (Contains(name)) throw new ArgumentException("A worksheet named " + name + " already exists.");
            var sheet = new ExcelWorksheet(parent, name);
            items.Add(sheet);
            return sheet;
        }

        /// <summary>Adds a copy of a sheet (of this or another workbook) under a new name.</summary>
        public ExcelWorksheet AddCopy(string name, ExcelWorksheet sourceWorksheet)
        {
            var sheet = Add(name);
            sheet.CopyFrom(sourceWorksheet);
            return sheet;
        }

        public bool Contains(string name)
        {
            return items.Exists(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<ExcelWorksheet> GetEnumerator() { return items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }
}
