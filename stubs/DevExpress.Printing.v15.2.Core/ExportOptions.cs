// Stand-in for DevExpress.XtraPrinting's Excel export options (stubs/, see README): what a TableView
// export reads: whether cells get their values or their display texts, grid lines and hyperlinks.
namespace DevExpress.XtraPrinting
{
    public enum TextExportMode
    {
        Value,
        Text
    }

    public class XlsExportOptionsBase
    {
        protected XlsExportOptionsBase(TextExportMode textExportMode)
        {
            TextExportMode = textExportMode;
            ShowGridLines = true;
            ExportHyperlinks = true;
        }

        public TextExportMode TextExportMode { get; set; }

        public bool ShowGridLines { get; set; }

        public bool ExportHyperlinks { get; set; }
    }

    public class XlsExportOptions : XlsExportOptionsBase
    {
        public XlsExportOptions() : this(TextExportMode.Value) { }

        public XlsExportOptions(TextExportMode textExportMode) : base(textExportMode) { }

        public bool Suppress256ColumnsWarning { get; set; }

        public bool Suppress65536RowsWarning { get; set; }
    }

    public class XlsxExportOptions : XlsExportOptionsBase
    {
        public XlsxExportOptions() : this(TextExportMode.Value) { }

        public XlsxExportOptions(TextExportMode textExportMode) : base(textExportMode) { }
    }
}
