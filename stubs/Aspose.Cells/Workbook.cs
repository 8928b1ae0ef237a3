// Stand-in for Aspose.Cells' Workbook and SaveFormat (stubs/, see README): the callers load an .xls/.xlsx
// from a stream and save it back as .xlsx; the file is read and written by NPOI (through the
// GemBox.Spreadsheet stand-in, which tells .xls from .xlsx by content).
using System.IO;

namespace Aspose.Cells
{
    public enum SaveFormat
    {
        Xlsx
    }

    public class Workbook
    {
        private readonly GemBox.Spreadsheet.ExcelFile file;

        /// <summary>Reads a workbook from the stream's current position.</summary>
        public Workbook(Stream stream)
        {
            file = GemBox.Spreadsheet.ExcelFile.Load(stream, GemBox.Spreadsheet.LoadOptions.XlsxDefault);
        }

        /// <summary>Writes the workbook to the stream from its current position.</summary>
        public void Save(Stream stream, SaveFormat saveFormat)
        {
            file.Save(stream, GemBox.Spreadsheet.SaveOptions.XlsxDefault);
        }
    }
}
