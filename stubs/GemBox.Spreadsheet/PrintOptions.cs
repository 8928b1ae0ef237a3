// Stand-in for GemBox.Spreadsheet's print, view and header/footer settings of a worksheet (stubs/, see README):
// held per sheet and written to the file's page setup by NpoiBridge.
using System;
using System.Globalization;

namespace GemBox.Spreadsheet
{
    public enum PaperType
    {
        A3, A4, A5, A6, B4, B5, Legal, Executive, Tabloid,
        Envelope, Envelope9, Envelope10, Envelope11, EnvelopeC5, EnvelopeDL
    }

    public class ExcelPrintOptions
    {
        public ExcelPrintOptions()
        {
            PaperType = PaperType.A4;
            Portrait = true;
            LeftMargin = 0.7;
            RightMargin = 0.7;
            TopMargin = 0.75;
            BottomMargin = 0.75;
            HeaderMargin = 0.3;
            FooterMargin = 0.3;
            AutomaticPageBreakScalingFactor = 100;
            FitWorksheetWidthToPages = 1;
            FitWorksheetHeightToPages = 1;
        }

        public PaperType PaperType { get; set; }
        public bool Portrait { get; set; }
        public bool PrintGridlines { get; set; }
        public bool HorizontalCentered { get; set; }
        /// <summary>Margins in inches.</summary>
        public double LeftMargin { get; set; }
        public double RightMargin { get; set; }
        public double TopMargin { get; set; }
        public double BottomMargin { get; set; }
        public double HeaderMargin { get; set; }
        public double FooterMargin { get; set; }
        /// <summary>Whether the sheet is scaled to FitWorksheetWidthToPages × FitWorksheetHeightToPages pages (0: any number).</summary>
        public bool FitToPage { get; set; }
        public int FitWorksheetWidthToPages { get; set; }
        public int FitWorksheetHeightToPages { get; set; }
        /// <summary>Print scale in percent, used when FitToPage is off.</summary>
        public int AutomaticPageBreakScalingFactor { get; set; }

        internal void CopyFrom(ExcelPrintOptions o)
        {
            PaperType = o.PaperType; Portrait = o.Portrait; PrintGridlines = o.PrintGridlines;
            HorizontalCentered = o.HorizontalCentered; LeftMargin = o.LeftMargin; RightMargin = o.RightMargin;
            TopMargin = o.TopMargin; BottomMargin = o.BottomMargin; HeaderMargin = o.HeaderMargin;
            FooterMargin = o.FooterMargin; FitToPage = o.FitToPage; FitWorksheetWidthToPages = o.FitWorksheetWidthToPages;
            FitWorksheetHeightToPages = o.FitWorksheetHeightToPages;
            AutomaticPageBreakScalingFactor = o.AutomaticPageBreakScalingFactor;
        }
    }

    /// <summary>Settings of one print job (copies and page span).</summary>
    public class PrintOptions
    {
        public PrintOptions()
        {
            CopyCount = 1;
        }

        public int CopyCount { get; set; }
        public int FromPage { get; set; }
        public int ToPage { get; set; }
    }

    public class ExcelViewOptions
    {
        public ExcelViewOptions()
        {
            ShowGridLines = true;
            Zoom = 100;
        }

        public bool ShowGridLines { get; set; }
        /// <summary>Zoom in percent.</summary>
        public int Zoom { get; set; }

        internal void CopyFrom(ExcelViewOptions o)
        {
            ShowGridLines = o.ShowGridLines;
            Zoom = o.Zoom;
        }
    }

    public class SheetHeaderFooter
    {
        public SheetHeaderFooter()
        {
            DefaultPage = new HeaderFooterPage();
            FirstPage = new HeaderFooterPage();
        }

        /// <summary>Header and footer of every page.</summary>
        public HeaderFooterPage DefaultPage { get; private set; }
        /// <summary>Header and footer of the first page; the file keeps them only where they differ from DefaultPage (xlsx).</summary>
        public HeaderFooterPage FirstPage { get; private set; }

        internal bool HasContent
        {
            get { return DefaultPage.Header.HasContent || DefaultPage.Footer.HasContent || FirstPage.Header.HasContent || FirstPage.Footer.HasContent; }
        }

        internal void CopyFrom(SheetHeaderFooter o)
        {
            DefaultPage.Header = o.DefaultPage.Header.Clone();
            DefaultPage.Footer = o.DefaultPage.Footer.Clone();
            FirstPage.Header = o.FirstPage.Header.Clone();
            FirstPage.Footer = o.FirstPage.Footer.Clone();
        }
    }

    public class HeaderFooterPage
    {
        private HeaderFooterPageContent header = new HeaderFooterPageContent();
        private HeaderFooterPageContent footer = new HeaderFooterPageContent();

        public HeaderFooterPageContent Header
        {
            get { return header; }
            set { header = value.Clone(); }
        }

        public HeaderFooterPageContent Footer
        {
            get { return footer; }
            set { footer = value.Clone(); }
        }
    }

    public class HeaderFooterPageContent
    {
        public HeaderFooterPageContent()
        {
            LeftSection = new HeaderFooterSection();
            CenterSection = new HeaderFooterSection();
            RightSection = new HeaderFooterSection();
        }

        public HeaderFooterSection LeftSection { get; private set; }
        public HeaderFooterSection CenterSection { get; private set; }
        public HeaderFooterSection RightSection { get; private set; }

        internal bool HasContent
        {
            get { return LeftSection.Content.Length > 0 || CenterSection.Content.Length > 0 || RightSection.Content.Length > 0; }
        }

        internal HeaderFooterPageContent Clone()
        {
            var copy = new HeaderFooterPageContent();
            copy.LeftSection.Content = LeftSection.Content;
            copy.CenterSection.Content = CenterSection.Content;
            copy.RightSection.Content = RightSection.Content;
            return copy;
        }
    }

    /// <summary>One part of a header or footer; Content is its text in Excel's header/footer code.</summary>
    public class HeaderFooterSection
    {
        private string content = string.Empty;

        public string Content
        {
            get { return content; }
            set { content = value ?? string.Empty; }
        }

        /// <summary>Adds text to the end of the section ('&amp;' is written doubled, as the file's code needs).</summary>
        public HeaderFooterSection Append(string text)
        {
            content += (text ?? string.Empty).Replace("&", "&&");
            return this;
        }

        /// <summary>Adds text in a font: the font's name, boldness and size (whole points, at least 1) go before it as codes.</summary>
        public HeaderFooterSection Append(string text, ExcelFont font)
        {
            int points = Math.Max(1, (int)Math.Round(font.Size / 20.0));
            content += string.Format(CultureInfo.InvariantCulture, "&\"{0},{1}\"&{2}", font.Name,
                font.Weight >= ExcelFont.BoldWeight ? (font.Italic ? "Bold Italic" : "Bold") : (font.Italic ? "Italic" : "Regular"), points);
            return Append(text);
        }
    }
}
