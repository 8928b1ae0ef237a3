// Stand-in for GemBox.Spreadsheet's CellStyle, ExcelFont, CellBorders and the alignment/border enums
// (stubs/, see README): style values kept per cell and written to the file by NpoiBridge.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GemBox.Spreadsheet
{
    // Every value an Excel file can hold is listed, so that loaded templates keep what they set.
    public enum HorizontalAlignmentStyle { General, Left, Center, Right, Fill, Justify, CenterAcross, Distributed }

    public enum VerticalAlignmentStyle { Top, Center, Bottom, Justify, Distributed }

    public enum LineStyle
    {
        None, Thin, Medium, Dashed, Dotted, Thick, Double, Hair, MediumDashed, DashDot, MediumDashDot,
        DashDotDot, MediumDashDotDot, SlantDashDot
    }

    [Flags]
    public enum MultipleBorders
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8,
        Outside = Top | Bottom | Left | Right
    }

    /// <summary>
    /// Only the four sides are listed, whereas GemBox's IndividualBorder also names the two
    /// diagonal borders, so diagonal lines cannot be set through this stub.
    /// </summary>
    public enum IndividualBorder { Top, Bottom, Left, Right }

    /// <summary>
    /// The stub's CellStyle has no public fill setting such as GemBox's FillPattern, and none of
    /// GemBox's Locked, Indent, Rotation or ShrinkToFit properties; a fill is kept only as an
    /// internal colour read from a loaded file.
    /// </summary>
    public class CellStyle
    {
        private string numberFormat = string.Empty;
        private HorizontalAlignmentStyle horizontalAlignment = HorizontalAlignmentStyle.General;
        private VerticalAlignmentStyle verticalAlignment = VerticalAlignmentStyle.Bottom;
        private bool wrapText;
        private ExcelFont font;
        private CellBorders borders;
        /// <summary>Solid fill colour read from a loaded file (Color.Empty: none), written back on save.</summary>
        internal Color FillColor = Color.Empty;

        /// <summary>Styles of other cells that take every change made through this one (a range's or row's style).</summary>
        internal List<CellStyle> Mirrors;

        public CellStyle()
        {
            font = new ExcelFont { Owner = this };
            borders = new CellBorders(this);
        }

        internal void Change(Action<CellStyle> change)
        {
            change(this);
            if (Mirrors != null)
            {
                foreach (var m in Mirrors) change(m);
            }
        }

        public string NumberFormat
        {
            get { return numberFormat; }
            set { Change(s => s.numberFormat = value ?? string.Empty); }
        }

        public HorizontalAlignmentStyle HorizontalAlignment
        {
            get { return horizontalAlignment; }
            set { Change(s => s.horizontalAlignment = value); }
        }

        public VerticalAlignmentStyle VerticalAlignment
        {
            get { return verticalAlignment; }
            set { Change(s => s.verticalAlignment = value); }
        }

        public bool WrapText
        {
            get { return wrapText; }
            set { Change(s => s.wrapText = value); }
        }

        public ExcelFont Font
        {
            get { return font; }
            set { Change(s => { s.font = value.Clone(); s.font.Owner = s; }); }
        }

        public CellBorders Borders
        {
            get { return borders; }
        }

        internal CellStyle Clone()
        {
            var copy = new CellStyle();
            copy.numberFormat = numberFormat;
            copy.horizontalAlignment = horizontalAlignment;
            copy.verticalAlignment = verticalAlignment;
            copy.wrapText = wrapText;
            copy.FillColor = FillColor;
            copy.font = font.Clone();
            copy.font.Owner = copy;
            copy.borders = borders.CloneFor(copy);
            return copy;
        }

        /// <summary>A text that is equal for styles that look the same (one file style is written per key).</summary>
        internal string Key()
        {
            return string.Join("|", numberFormat, horizontalAlignment, verticalAlignment, wrapText, font.Key(), borders.Key(), FillColor.ToArgb());
        }
    }

    public class ExcelFont
    {
        public const int BoldWeight = 700;
        public const int NormalWeight = 400;

        private string name = "Arial";
        private int size = 200;
        private int weight = NormalWeight;
        private bool italic;
        private Color color = Color.Black;

        internal CellStyle Owner;

        private void Change(Action<ExcelFont> change)
        {
            change(this);
            if (Owner != null && Owner.Mirrors != null)
            {
                foreach (var m in Owner.Mirrors) change(m.Font);
            }
        }

        public string Name
        {
            get { return name; }
            set { Change(f => f.name = value); }
        }

        /// <summary>Size in twips (1/20 point).</summary>
        public int Size
        {
            get { return size; }
            set { Change(f => f.size = value); }
        }

        /// <summary>Weight from 100 to 1000; 400 is normal, 700 bold.</summary>
        public int Weight
        {
            get { return weight; }
            set { Change(f => f.weight = value); }
        }

        public bool Italic
        {
            get { return italic; }
            set { Change(f => f.italic = value); }
        }

        public Color Color
        {
            get { return color; }
            set { Change(f => f.color = value); }
        }

        internal ExcelFont Clone()
        {
            return new ExcelFont { name = name, size = size, weight = weight, italic = italic, color = color };
        }

        internal string Key()
        {
            return string.Join(",", name, size, weight, italic, color.ToArgb());
        }
    }

    public class CellBorders
    {
        private readonly CellStyle owner;
        internal readonly LineStyle[] Styles = new LineStyle[4];
        internal readonly Color[] Colors = { Color.Black, Color.Black, Color.Black, Color.Black };

        internal CellBorders(CellStyle owner) { this.owner = owner; }

        public CellBorder this[IndividualBorder border]
        {
            get { return new CellBorder(this, (int)border); }
        }

        /// <summary>Sets the line style and colour of each of the borders named.</summary>
        public void SetBorders(MultipleBorders multipleBorders, Color lineColor, LineStyle lineStyle)
        {
            foreach (IndividualBorder border in Enum.GetValues(typeof(IndividualBorder)))
            {
                if ((multipleBorders & ToMultiple(border)) != 0) Change((int)border, lineStyle, lineColor);
            }
        }

        internal void Change(int index, LineStyle? style, Color? color)
        {
            owner.Change(s =>
            {
                if (style.HasValue) s.Borders.Styles[index] = style.Value;
                if (color.HasValue) s.Borders.Colors[index] = color.Value;
            });
        }

        private static MultipleBorders ToMultiple(IndividualBorder border)
        {
            switch (border)
            {
                case IndividualBorder.Top: return MultipleBorders.Top;
                case IndividualBorder.Bottom: return MultipleBorders.Bottom;
                case IndividualBorder.Left: return MultipleBorders.Left;
                default: return MultipleBorders.Right;
            }
        }

        internal CellBorders CloneFor(CellStyle newOwner)
        {
            var copy = new CellBorders(newOwner);
            Array.Copy(Styles, copy.Styles, 4);
            Array.Copy(Colors, copy.Colors, 4);
            return copy;
        }

        internal string Key()
        {
            var parts = new List<string>();
            for (int i = 0; i < 4; i++) parts.Add(Styles[i] + ":" + Colors[i].ToArgb());
            return string.Join(",", parts);
        }
    }

    public class CellBorder
    {
        private readonly CellBorders borders;
        private readonly int index;

        internal CellBorder(CellBorders borders, int index)
        {
            this.borders = borders;
            this.index = index;
        }

        public LineStyle LineStyle
        {
            get { return borders.Styles[index]; }
            set { borders.Change(index, value, null); }
        }

        public Color LineColor
        {
            get { return borders.Colors[index]; }
            set { borders.Change(index, null, value); }
        }
    }
}
