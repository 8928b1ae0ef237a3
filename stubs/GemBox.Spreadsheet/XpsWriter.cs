// Part of the GemBox.Spreadsheet stand-in (stubs/, see README): placeholder, filled in below.
namespace GemBox.Spreadsheet
{
    internal static class XpsWriter
    {
        public static void Save(ExcelFile file, string path) { throw new System.NotImplementedException(); }
        public static void Print(ExcelFile file, string printerName) { throw new System.NotImplementedException(); }
    }
}
