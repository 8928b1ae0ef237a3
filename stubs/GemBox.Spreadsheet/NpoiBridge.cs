// Part of the GemBox.Spreadsheet stand-in (stubs/, see README): reads and writes the in-memory workbook
// as .xls (HSSF) or .xlsx (XSSF) through NPOI.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace GemBox.Spreadsheet
{
    internal static class NpoiBridge
    {
        private static readonly Dictionary<PaperType, short> PaperSizes = new Dictionary<PaperType, short>
        {
            { PaperType.Tabloid, 3 }, { PaperType.Legal, 5 }, { PaperType.Executive, 7 }, { PaperType.A3, 8 },
            { PaperType.A4, 9 }, { PaperType.A5, 11 }, { PaperType.B4, 12 }, { PaperType.B5, 13 },
            { PaperType.Envelope9, 19 }, { PaperType.Envelope10, 20 }, { PaperType.Envelope11, 21 },
            { PaperType.EnvelopeDL, 27 }, { PaperType.EnvelopeC5, 28 }, { PaperType.Envelope, 36 }, { PaperType.A6, 70 }
        };

        // ---------------------------------------------------------------- load

        public static ExcelFile Load(Stream stream)
        {
            // WorkbookFactory tells .xls from .xlsx by the file's content. It closes the stream it reads,
            // so it reads a copy: the caller's stream stays open (callers save back into it).
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            copy.Position = 0;
            IWorkbook workbook = WorkbookFactory.Create(copy);
            // Only cell values, formulas, styles, row and column sizes, merges, print, gridline
            // and header/footer settings are carried into the in-memory workbook; pictures, charts
            // and cell comments are dropped here, whereas GemBox keeps them.
            var file = new ExcelFile();
            var xssf = workbook as XSSFWorkbook;
            file.Protected = xssf != null && xssf.IsStructureLocked();
            for (int s = 0; s < workbook.NumberOfSheets; s++)
            {
                ISheet source = workbook.GetSheetAt(s);
                var sheet = file.Worksheets.Add(source.SheetName);
                LoadSheet(workbook, source, sheet);
            }
            if (workbook.NumberOfSheets > 0)
            {
                file.Worksheets.ActiveWorksheet = file.Worksheets[Math.Min(workbook.ActiveSheetIndex, workbook.NumberOfSheets - 1)];
            }
            return file;
        }

        private static void LoadSheet(IWorkbook workbook, ISheet source, ExcelWorksheet sheet)
        {
            var styles = new Dictionary<short, CellStyle>();
            int maxColumn = 0;
            for (int r = 0; r <= source.LastRowNum; r++)
            {
                IRow row = source.GetRow(r);
                if (row == null) continue;
                var target = sheet.Rows[r];
                target.Height = row.Height;
                target.Hidden = row.ZeroHeight;
                if (row.LastCellNum > 0) maxColumn = Math.Max(maxColumn, row.LastCellNum);
                for (int c = 0; c < row.LastCellNum; c++)
                {
                    ICell cell = row.GetCell(c);
                    if (cell == null) continue;
                    var targetCell = sheet.Rows[r].GetCell(c);
                    CellStyle style;
                    if (!styles.TryGetValue(cell.CellStyle.Index, out style))
                    {
                        style = ReadStyle(workbook, cell.CellStyle);
                        styles[cell.CellStyle.Index] = style;
                    }
                    targetCell.OwnStyle = style.Clone();
                    ReadValue(cell, targetCell);
                }
            }
            for (int c = 0; c < maxColumn; c++)
            {
                var column = sheet.Columns[c];
                column.Width = (int)source.GetColumnWidth(c);
                column.Hidden = source.IsColumnHidden(c);
            }
            for (int i = 0; i < source.NumMergedRegions; i++)
            {
                CellRangeAddress m = source.GetMergedRegion(i);
                sheet.Merges.Add(new MergedArea(m.FirstRow, m.FirstColumn, m.LastRow, m.LastColumn));
            }

            var print = sheet.PrintOptions;
            IPrintSetup setup = source.PrintSetup;
            foreach (var pair in PaperSizes)
            {
                if (pair.Value == setup.PaperSize) print.PaperType = pair.Key;
            }
            print.Portrait = !setup.Landscape;
            print.FitWorksheetWidthToPages = setup.FitWidth;
            print.FitWorksheetHeightToPages = setup.FitHeight;
            print.AutomaticPageBreakScalingFactor = setup.Scale;
            print.FitToPage = source.FitToPage;
            print.HorizontalCentered = source.HorizontallyCenter;
            print.PrintGridlines = source.IsPrintGridlines;
            print.LeftMargin = source.GetMargin(MarginType.LeftMargin);
            print.RightMargin = source.GetMargin(MarginType.RightMargin);
            print.TopMargin = source.GetMargin(MarginType.TopMargin);
            print.BottomMargin = source.GetMargin(MarginType.BottomMargin);
            print.HeaderMargin = source.GetMargin(MarginType.HeaderMargin);
            print.FooterMargin = source.GetMargin(MarginType.FooterMargin);
            sheet.ViewOptions.ShowGridLines = source.DisplayGridlines;

            var page = sheet.HeadersFooters.DefaultPage;
            page.Header.LeftSection.Content = source.Header.Left;
            page.Header.CenterSection.Content = source.Header.Center;
            page.Header.RightSection.Content = source.Header.Right;
            page.Footer.LeftSection.Content = source.Footer.Left;
            page.Footer.CenterSection.Content = source.Footer.Center;
            page.Footer.RightSection.Content = source.Footer.Right;
        }

        private static void ReadValue(ICell cell, ExcelCell target)
        {
            CellType type = cell.CellType;
            if (type == CellType.Formula)
            {
                target.Formula = "=" + cell.CellFormula;
                type = cell.CachedFormulaResultType;
            }
            switch (type)
            {
                case CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(cell)) target.RawValue = cell.DateCellValue;
                    else target.RawValue = cell.NumericCellValue;
                    break;
                case CellType.String:
                    target.RawValue = cell.StringCellValue;
                    break;
                case CellType.Boolean:
                    target.RawValue = cell.BooleanCellValue;
                    break;
            }
        }

        private static CellStyle ReadStyle(IWorkbook workbook, ICellStyle source)
        {
            var style = new CellStyle();
            string format = source.GetDataFormatString();
            style.NumberFormat = format == null || format == "General" ? string.Empty : format;
            style.HorizontalAlignment = ToHorizontal(source.Alignment);
            style.VerticalAlignment = ToVertical(source.VerticalAlignment);
            style.WrapText = source.WrapText;
            IFont font = source.GetFont(workbook);
            style.Font.Name = font.FontName;
            style.Font.Size = (int)font.FontHeight;
            style.Font.Weight = font.IsBold ? ExcelFont.BoldWeight : ExcelFont.NormalWeight;
            style.Font.Italic = font.IsItalic;
            style.Font.Color = ReadFontColor(workbook, font);
            var borders = new[] { source.BorderTop, source.BorderBottom, source.BorderLeft, source.BorderRight };
            var colors = new[] { source.TopBorderColor, source.BottomBorderColor, source.LeftBorderColor, source.RightBorderColor };
            for (int i = 0; i < 4; i++)
            {
                style.Borders.Styles[i] = (LineStyle)(int)borders[i];
                style.Borders.Colors[i] = IndexedColor(workbook, colors[i]);
            }
            // Only a solid fill is read, as one colour; any other fill pattern leaves the cell
            // unfilled, whereas GemBox keeps patterned fills.
            if (source.FillPattern == FillPattern.SolidForeground)
            {
                var xssf = source as XSSFCellStyle;
                if (xssf != null && xssf.FillForegroundXSSFColor != null && xssf.FillForegroundXSSFColor.RGB != null)
                {
                    byte[] rgb = xssf.FillForegroundXSSFColor.RGB;
                    style.FillColor = Color.FromArgb(rgb[0], rgb[1], rgb[2]);
                }
                else
                {
                    style.FillColor = IndexedColor(workbook, source.FillForegroundColor);
                }
            }
            return style;
        }

        private static Color ReadFontColor(IWorkbook workbook, IFont font)
        {
            var xssf = font as XSSFFont;
            if (xssf != null)
            {
                var color = xssf.GetXSSFColor();
                if (color != null && color.RGB != null) return Color.FromArgb(color.RGB[0], color.RGB[1], color.RGB[2]);
            }
            return IndexedColor(workbook, font.Color);
        }

        private static Color IndexedColor(IWorkbook workbook, short index)
        {
            var hssf = workbook as HSSFWorkbook;
            if (hssf != null)
            {
                var color = hssf.GetCustomPalette().GetColor(index);
                if (color != null)
                {
                    byte[] t = color.RGB;
                    return Color.FromArgb(t[0], t[1], t[2]);
                }
            }
            else
            {
                var indexed = NPOI.HSSF.Util.HSSFColor.GetIndexHash();
                NPOI.HSSF.Util.HSSFColor color;
                if (indexed.TryGetValue(index, out color))
                {
                    byte[] t = color.RGB;
                    return Color.FromArgb(t[0], t[1], t[2]);
                }
            }
            return Color.Black;
        }

        private static HorizontalAlignmentStyle ToHorizontal(HorizontalAlignment a)
        {
            switch (a)
            {
                case HorizontalAlignment.Left: return HorizontalAlignmentStyle.Left;
                case HorizontalAlignment.Center: return HorizontalAlignmentStyle.Center;
                case HorizontalAlignment.Right: return HorizontalAlignmentStyle.Right;
                case HorizontalAlignment.Fill: return HorizontalAlignmentStyle.Fill;
                case HorizontalAlignment.Justify: return HorizontalAlignmentStyle.Justify;
                case HorizontalAlignment.CenterSelection: return HorizontalAlignmentStyle.CenterAcross;
                case HorizontalAlignment.Distributed: return HorizontalAlignmentStyle.Distributed;
                default: return HorizontalAlignmentStyle.General;
            }
        }

        private static HorizontalAlignment FromHorizontal(HorizontalAlignmentStyle a)
        {
            switch (a)
            {
                case HorizontalAlignmentStyle.Left: return HorizontalAlignment.Left;
                case HorizontalAlignmentStyle.Center: return HorizontalAlignment.Center;
                case HorizontalAlignmentStyle.Right: return HorizontalAlignment.Right;
                case HorizontalAlignmentStyle.Fill: return HorizontalAlignment.Fill;
                case HorizontalAlignmentStyle.Justify: return HorizontalAlignment.Justify;
                case HorizontalAlignmentStyle.CenterAcross: return HorizontalAlignment.CenterSelection;
                case HorizontalAlignmentStyle.Distributed: return HorizontalAlignment.Distributed;
                default: return HorizontalAlignment.General;
            }
        }

        private static VerticalAlignmentStyle ToVertical(VerticalAlignment a)
        {
            switch (a)
            {
                case VerticalAlignment.Top: return VerticalAlignmentStyle.Top;
                case VerticalAlignment.Center: return VerticalAlignmentStyle.Center;
                case VerticalAlignment.Justify: return VerticalAlignmentStyle.Justify;
                case VerticalAlignment.Distributed: return VerticalAlignmentStyle.Distributed;
                default: return VerticalAlignmentStyle.Bottom;
            }
        }

        private static VerticalAlignment FromVertical(VerticalAlignmentStyle a)
        {
            switch (a)
            {
                case VerticalAlignmentStyle.Top: return VerticalAlignment.Top;
                case VerticalAlignmentStyle.Center: return VerticalAlignment.Center;
                case VerticalAlignmentStyle.Justify: return VerticalAlignment.Justify;
                case VerticalAlignmentStyle.Distributed: return VerticalAlignment.Distributed;
                default: return VerticalAlignment.Bottom;
            }
        }

        // ---------------------------------------------------------------- save

        public static void Save(ExcelFile file, Stream stream, bool xls)
        {
            // Only what the in-memory sheets hold is written, so pictures, charts and comments of
            // a loaded file do not reach the saved one, unlike a load and save in GemBox.
            IWorkbook workbook = xls ? new HSSFWorkbook() : new XSSFWorkbook();
            var styleCache = new Dictionary<string, ICellStyle>();
            int activeIndex = 0, index = 0;
            foreach (var sheet in file.Worksheets)
            {
                if (sheet == file.Worksheets.ActiveWorksheet) activeIndex = index;
                SaveSheet(workbook, workbook.CreateSheet(sheet.Name), sheet, styleCache);
                index++;
            }
            if (file.Protected && workbook is XSSFWorkbook) ((XSSFWorkbook)workbook).LockStructure();
            if (index > 0)
            {
                workbook.SetActiveSheet(activeIndex);
                workbook.SetSelectedTab(activeIndex);
            }
            workbook.Write(stream, true);
        }

        private static void SaveSheet(IWorkbook workbook, ISheet target, ExcelWorksheet sheet, Dictionary<string, ICellStyle> styleCache)
        {
            for (int r = 0; r < sheet.Rows.Count; r++)
            {
                var row = sheet.Rows[r];
                IRow targetRow = null;
                if (row.HasCustomHeight || row.Hidden)
                {
                    targetRow = target.CreateRow(r);
                    if (row.HasCustomHeight) targetRow.Height = (short)row.Height;
                    targetRow.ZeroHeight = row.Hidden;
                }
                foreach (var cell in row.AllocatedCellList())
                {
                    CellStyle style = cell.EffectiveStyle;
                    object value = cell.RawValue;
                    if (value == null && style == null && cell.Formula == null) continue;
                    if (targetRow == null) targetRow = target.CreateRow(r);
                    ICell targetCell = targetRow.CreateCell(cell.ColumnIndex);
                    if (value is DateTime && (style == null || style.NumberFormat.Length == 0))
                    {
                        style = style == null ? new CellStyle() : style.Clone();
                        style.NumberFormat = ((DateTime)value).TimeOfDay == TimeSpan.Zero ? "yyyy-mm-dd" : "yyyy-mm-dd hh:mm:ss";
                    }
                    if (style != null) targetCell.CellStyle = WriteStyle(workbook, style, styleCache);
                    WriteValue(targetCell, value);
                    if (!string.IsNullOrEmpty(cell.Formula)) targetCell.SetCellFormula(cell.Formula.TrimStart('='));
                }
            }
            for (int c = 0; c < sheet.Columns.Count; c++)
            {
                var column = sheet.Columns[c];
                if (column.HasCustomWidth) target.SetColumnWidth(c, Math.Min(column.Width, 255 * 256));
                if (column.Hidden) target.SetColumnHidden(c, true);
            }
            foreach (var m in sheet.Merges)
            {
                target.AddMergedRegionUnsafe(new CellRangeAddress(m.FirstRow, m.LastRow, m.FirstColumn, m.LastColumn));
            }

            var print = sheet.PrintOptions;
            IPrintSetup setup = target.PrintSetup;
            setup.PaperSize = PaperSizes[print.PaperType];
            setup.Landscape = !print.Portrait;
            setup.FitWidth = (short)print.FitWorksheetWidthToPages;
            setup.FitHeight = (short)print.FitWorksheetHeightToPages;
            setup.Scale = (short)print.AutomaticPageBreakScalingFactor;
            target.FitToPage = print.FitToPage;
            target.HorizontallyCenter = print.HorizontalCentered;
            target.IsPrintGridlines = print.PrintGridlines;
            target.SetMargin(MarginType.LeftMargin, print.LeftMargin);
            target.SetMargin(MarginType.RightMargin, print.RightMargin);
            target.SetMargin(MarginType.TopMargin, print.TopMargin);
            target.SetMargin(MarginType.BottomMargin, print.BottomMargin);
            target.SetMargin(MarginType.HeaderMargin, print.HeaderMargin);
            target.SetMargin(MarginType.FooterMargin, print.FooterMargin);
            target.DisplayGridlines = sheet.ViewOptions.ShowGridLines;
            if (sheet.ViewOptions.Zoom != 100) target.SetZoom(sheet.ViewOptions.Zoom, 100);

            var page = sheet.HeadersFooters.DefaultPage;
            target.Header.Left = page.Header.LeftSection.Content;
            target.Header.Center = page.Header.CenterSection.Content;
            target.Header.Right = page.Header.RightSection.Content;
            target.Footer.Left = page.Footer.LeftSection.Content;
            target.Footer.Center = page.Footer.CenterSection.Content;
            target.Footer.Right = page.Footer.RightSection.Content;
        }

        private static void WriteValue(ICell cell, object value)
        {
            if (value == null) return;
            if (value is string) cell.SetCellValue((string)value);
            else if (value is bool) cell.SetCellValue((bool)value);
            else if (value is DateTime) cell.SetCellValue((DateTime)value);
            else if (value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint
                     || value is long || value is ulong || value is float || value is double || value is decimal)
                cell.SetCellValue(Convert.ToDouble(value));
            else cell.SetCellValue(value.ToString());
        }

        private static ICellStyle WriteStyle(IWorkbook workbook, CellStyle style, Dictionary<string, ICellStyle> cache)
        {
            string key = style.Key();
            ICellStyle target;
            if (cache.TryGetValue(key, out target)) return target;
            target = workbook.CreateCellStyle();
            if (style.NumberFormat.Length > 0) target.DataFormat = workbook.CreateDataFormat().GetFormat(style.NumberFormat);
            target.Alignment = FromHorizontal(style.HorizontalAlignment);
            target.VerticalAlignment = FromVertical(style.VerticalAlignment);
            target.WrapText = style.WrapText;

            IFont font = workbook.CreateFont();
            font.FontName = style.Font.Name;
            font.FontHeight = style.Font.Size;
            font.IsBold = style.Font.Weight >= ExcelFont.BoldWeight;
            font.IsItalic = style.Font.Italic;
            var xssfFont = font as XSSFFont;
            if (xssfFont != null) xssfFont.SetColor(new XSSFColor(Rgb(style.Font.Color)));
            else font.Color = PaletteIndex(workbook, style.Font.Color);
            target.SetFont(font);

            var b = style.Borders;
            target.BorderTop = (BorderStyle)(int)b.Styles[0];
            target.BorderBottom = (BorderStyle)(int)b.Styles[1];
            target.BorderLeft = (BorderStyle)(int)b.Styles[2];
            target.BorderRight = (BorderStyle)(int)b.Styles[3];
            var xssfStyle = target as XSSFCellStyle;
            if (xssfStyle != null)
            {
                xssfStyle.SetTopBorderColor(new XSSFColor(Rgb(b.Colors[0])));
                xssfStyle.SetBottomBorderColor(new XSSFColor(Rgb(b.Colors[1])));
                xssfStyle.SetLeftBorderColor(new XSSFColor(Rgb(b.Colors[2])));
                xssfStyle.SetRightBorderColor(new XSSFColor(Rgb(b.Colors[3])));
            }
            else
            {
                target.TopBorderColor = PaletteIndex(workbook, b.Colors[0]);
                target.BottomBorderColor = PaletteIndex(workbook, b.Colors[1]);
                target.LeftBorderColor = PaletteIndex(workbook, b.Colors[2]);
                target.RightBorderColor = PaletteIndex(workbook, b.Colors[3]);
            }
            if (style.FillColor != Color.Empty && style.FillColor.A != 0)
            {
                target.FillPattern = FillPattern.SolidForeground;
                if (xssfStyle != null) xssfStyle.SetFillForegroundColor(new XSSFColor(Rgb(style.FillColor)));
                else target.FillForegroundColor = PaletteIndex(workbook, style.FillColor);
            }
            cache[key] = target;
            return target;
        }

        private static byte[] Rgb(Color color)
        {
            return new[] { color.R, color.G, color.B };
        }

        /// <summary>The .xls palette entry nearest to a colour (the format holds a palette, not free colours).</summary>
        private static short PaletteIndex(IWorkbook workbook, Color color)
        {
            var palette = ((HSSFWorkbook)workbook).GetCustomPalette();
            var found = palette.FindSimilarColor(color.R, color.G, color.B);
            return found == null ? NPOI.HSSF.Util.HSSFColor.Black.Index : found.Indexed;
        }
    }
}
