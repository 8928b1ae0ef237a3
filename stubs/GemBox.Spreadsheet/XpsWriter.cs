// Part of the GemBox.Spreadsheet stand-in (stubs/, see README): ExcelFile.Save(path, SaveOptions.XpsDefault)
// and ExcelFile.Print lay the worksheets out as WPF fixed pages (cell text, borders, merged cells, column
// widths, row heights, paper size, orientation, margins, fit-to-width, footer) and write them as XPS or send
// them to a print queue. WPF runs on Windows only, as the program does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;

namespace GemBox.Spreadsheet
{
    internal static class XpsWriter
    {
        private const double Dpi = 96.0;

        public static void Save(ExcelFile file, string path)
        {
            if (File.Exists(path)) File.Delete(path);
            using (var xps = new XpsDocument(path, FileAccess.ReadWrite))
            {
                XpsDocument.CreateXpsDocumentWriter(xps).Write(Layout(file));
            }
        }

        public static void Print(ExcelFile file, string printerName)
        {
            PrintQueue queue = string.IsNullOrEmpty(printerName)
                ? LocalPrintServer.GetDefaultPrintQueue()
                : new LocalPrintServer().GetPrintQueue(printerName);
            PrintQueue.CreateXpsDocumentWriter(queue).Write(Layout(file));
        }

        /// <summary>Paper width and height in inches (portrait).</summary>
        private static Size PaperInches(PaperType paper)
        {
            switch (paper)
            {
                case PaperType.A3: return new Size(11.69, 16.54);
                case PaperType.A5: return new Size(5.83, 8.27);
                case PaperType.A6: return new Size(4.13, 5.83);
                case PaperType.B4: return new Size(9.84, 13.90);
                case PaperType.B5: return new Size(6.93, 9.84);
                case PaperType.Legal: return new Size(8.5, 14);
                case PaperType.Executive: return new Size(7.25, 10.5);
                case PaperType.Tabloid: return new Size(11, 17);
                case PaperType.Envelope9: return new Size(3.875, 8.875);
                case PaperType.Envelope10: return new Size(4.125, 9.5);
                case PaperType.Envelope11: return new Size(4.5, 10.375);
                case PaperType.EnvelopeC5: return new Size(6.38, 9.02);
                case PaperType.EnvelopeDL: return new Size(4.33, 8.66);
                case PaperType.Envelope: return new Size(4.33, 8.66);
                default: return new Size(8.27, 11.69);
            }
        }

        /// <summary>
        /// Pages are cut only where rows overflow the printable height, so columns wider than the
        /// page are not broken onto further pages as GemBox does. HorizontalCentered,
        /// PrintGridlines and the header are not read here.
        /// </summary>
        private static FixedDocument Layout(ExcelFile file)
        {
            var document = new FixedDocument();
            foreach (var sheet in file.Worksheets)
            {
                var used = sheet.GetUsedCellRange(false);
                if (used == null) continue;
                var print = sheet.PrintOptions;
                Size paper = PaperInches(print.PaperType);
                double pageWidth = (print.Portrait ? paper.Width : paper.Height) * Dpi;
                double pageHeight = (print.Portrait ? paper.Height : paper.Width) * Dpi;
                double left = print.LeftMargin * Dpi, top = print.TopMargin * Dpi;
                double areaWidth = pageWidth - left - print.RightMargin * Dpi;
                double areaHeight = pageHeight - top - print.BottomMargin * Dpi;

                var columnX = new List<double> { 0 };
                for (int c = 0; c <= used.LastColumnIndex; c++)
                {
                    var column = c < sheet.Columns.Count ? sheet.Columns[c] : null;
                    double w = column == null ? ExcelColumn.DefaultWidth : (column.Hidden ? 0 : column.Width);
                    columnX.Add(columnX[c] + w / 256.0 * 7 + 5);
                }
                // Fitting only shrinks to the printable width and never enlarges, since the scale
                // is at most 1, and FitWorksheetHeightToPages is ignored; GemBox fits the sheet to
                // both page counts. For example, columns 1000 px wide on 600 px of printable width
                // give a scale of 0.6.
                double scale = print.FitToPage || print.FitWorksheetWidthToPages > 0
                    ? Math.Min(1, areaWidth / columnX[columnX.Count - 1])
                    : print.AutomaticPageBreakScalingFactor / 100.0;
                if (scale <= 0) scale = 1;

                int row = 0;
                int pageNumber = 1;
                while (row <= used.LastRowIndex)
                {
                    var canvas = new Canvas { Width = areaWidth / scale, Height = areaHeight / scale, LayoutTransform = new ScaleTransform(scale, scale) };
                    double y = 0;
                    int firstRow = row;
                    for (; row <= used.LastRowIndex; row++)
                    {
                        var excelRow = sheet.Rows[row];
                        double h = excelRow.Hidden ? 0 : excelRow.Height / 20.0 * Dpi / 72.0;
                        if (y + h > canvas.Height && row > firstRow) break;
                        for (int c = 0; c <= used.LastColumnIndex; c++)
                        {
                            DrawCell(sheet, canvas, row, c, firstRow, columnX, y, h);
                        }
                        y += h;
                    }
                    var page = new FixedPage { Width = pageWidth, Height = pageHeight };
                    FixedPage.SetLeft(canvas, left);
                    FixedPage.SetTop(canvas, top);
                    page.Children.Add(canvas);
                    AddFooter(page, sheet, pageNumber++, pageWidth, pageHeight);
                    var content = new PageContent();
                    ((System.Windows.Markup.IAddChild)content).AddChild(page);
                    document.Pages.Add(content);
                }
            }
            return document;
        }

        private static void DrawCell(ExcelWorksheet sheet, Canvas canvas, int row, int column, int pageFirstRow, List<double> columnX, double y, double h)
        {
            var cell = sheet.Rows[row].PeekCell(column);
            var merge = sheet.FindMerge(row, column);
            double x = columnX[column], w = columnX[column + 1] - x, cellHeight = h;
            if (merge != null)
            {
                if (merge.FirstColumn != column || (merge.FirstRow != row && row != pageFirstRow)) return;
                w = columnX[Math.Min(merge.LastColumn + 1, columnX.Count - 1)] - x;
                for (int r = row + 1; r <= merge.LastRow; r++) cellHeight += sheet.Rows[r].Height / 20.0 * Dpi / 72.0;
                cell = sheet.Rows[merge.FirstRow].PeekCell(merge.FirstColumn);
            }
            if (cell == null) return;
            // The style's FillColor is not painted, so cell backgrounds are missing from the XPS
            // file or printout, unlike in GemBox's own rendering.
            var style = cell.EffectiveStyle ?? new CellStyle();
            string text = cell.GetFormattedText();
            if (text.Length > 0)
            {
                var block = new TextBlock
                {
                    Text = text,
                    Width = Math.Max(0, w - 4),
                    FontFamily = new FontFamily(style.Font.Name),
                    FontSize = Math.Max(1, style.Font.Size / 20.0 * Dpi / 72.0),
                    FontWeight = style.Font.Weight >= ExcelFont.BoldWeight ? FontWeights.Bold : FontWeights.Normal,
                    FontStyle = style.Font.Italic ? FontStyles.Italic : FontStyles.Normal,
                    TextWrapping = style.WrapText ? TextWrapping.Wrap : TextWrapping.NoWrap,
                    TextAlignment = style.HorizontalAlignment == HorizontalAlignmentStyle.Center ? TextAlignment.Center
                        : style.HorizontalAlignment == HorizontalAlignmentStyle.Right || (style.HorizontalAlignment == HorizontalAlignmentStyle.General && !(cell.Value is string)) ? TextAlignment.Right
                        : TextAlignment.Left
                };
                block.Measure(new Size(block.Width, double.PositiveInfinity));
                double textTop = style.VerticalAlignment == VerticalAlignmentStyle.Top ? y
                    : style.VerticalAlignment == VerticalAlignmentStyle.Center ? y + (cellHeight - block.DesiredSize.Height) / 2
                    : y + cellHeight - block.DesiredSize.Height;
                Canvas.SetLeft(block, x + 2);
                Canvas.SetTop(block, textTop);
                canvas.Children.Add(block);
            }
            var b = style.Borders;
            DrawLine(canvas, b.Styles[0], b.Colors[0], x, y, x + w, y);
            DrawLine(canvas, b.Styles[1], b.Colors[1], x, y + cellHeight, x + w, y + cellHeight);
            DrawLine(canvas, b.Styles[2], b.Colors[2], x, y, x, y + cellHeight);
            DrawLine(canvas, b.Styles[3], b.Colors[3], x + w, y, x + w, y + cellHeight);
        }

        private static void DrawLine(Canvas canvas, LineStyle style, System.Drawing.Color color, double x1, double y1, double x2, double y2)
        {
            if (style == LineStyle.None) return;
            canvas.Children.Add(new Line
            {
                X1 = x1, Y1 = y1, X2 = x2, Y2 = y2,
                Stroke = new SolidColorBrush(Color.FromArgb(255, color.R, color.G, color.B)),
                StrokeThickness = style == LineStyle.Thick ? 2 : style == LineStyle.Medium ? 1.5 : 0.75
            });
        }

        /// <summary>The default footer's sections, with the page-number code (&amp;P) filled in and other codes left out.</summary>
        private static void AddFooter(FixedPage page, ExcelWorksheet sheet, int pageNumber, double pageWidth, double pageHeight)
        {
            // Only the default footer is drawn, in a fixed 10-point font, and the header and
            // first-page footer are dropped, whereas GemBox renders them. Font codes and every
            // code except &P and && are also dropped.
            var footer = sheet.HeadersFooters.DefaultPage.Footer;
            var sections = new[] { footer.LeftSection, footer.CenterSection, footer.RightSection };
            var alignments = new[] { TextAlignment.Left, TextAlignment.Center, TextAlignment.Right };
            double left = sheet.PrintOptions.LeftMargin * Dpi;
            double width = pageWidth - left - sheet.PrintOptions.RightMargin * Dpi;
            for (int i = 0; i < 3; i++)
            {
                string text = FooterText(sections[i].Content, pageNumber);
                if (text.Length == 0) continue;
                var block = new TextBlock { Text = text, Width = width, TextAlignment = alignments[i], FontSize = 10 };
                FixedPage.SetLeft(block, left);
                FixedPage.SetTop(block, pageHeight - sheet.PrintOptions.FooterMargin * Dpi - 14);
                page.Children.Add(block);
            }
        }

        private static string FooterText(string code, int pageNumber)
        {
            var text = new System.Text.StringBuilder();
            for (int i = 0; i < code.Length; i++)
            {
                if (code[i] != '&' || i + 1 >= code.Length) { text.Append(code[i]); continue; }
                char next = code[++i];
                if (next == '&') text.Append('&');
                else if (next == 'P') text.Append(pageNumber.ToString(CultureInfo.InvariantCulture));
                else if (next == '"') { int end = code.IndexOf('"', i + 1); i = end < 0 ? code.Length : end; }
                else if (char.IsDigit(next)) { while (i + 1 < code.Length && char.IsDigit(code[i + 1])) i++; }
            }
            return text.ToString();
        }
    }
}
