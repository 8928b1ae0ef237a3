/*
 * A WPF value converter that binds a TableType flags value to a checkbox. Convert reports whether
 * the value contains CurrentTableType, or All when IsSelectAll is set. It also remembers the value
 * it was given. ConvertBack edits that remembered value by setting or clearing CurrentTableType's
 * bits, or returns All or None in select-all mode. ConvertBack therefore depends on Convert having
 * run earlier on the same converter instance.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    public class BoolToTableTypeConverter : IValueConverter
    {
        public BoolToTableTypeConverter()
        {
            IsSelectAll = false;
            CurrentTableType = TableType.None;
        }

        public bool IsSelectAll { get; set; }

        public TableType CurrentTableType { get; set; }
        /// <summary>
        /// Holds the last value Convert saw, which ConvertBack uses as its base. Until Convert
        /// runs, it is the enum's default value.
        /// </summary>
        TableType lastTableType;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing throws if the binding supplies anything other than a boxed TableType,
            // including null.
            TableType v = (TableType)value;
            lastTableType = v;
            if (IsSelectAll)
            {
                return v.HasFlag(TableType.All);
            }
            else
            {
                return v.HasFlag(CurrentTableType);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool v = (bool)value;
            if (IsSelectAll)
            {
                if (v)
                {
                    return TableType.All;
                }
                else
                {
                    return TableType.None;
                }
            }
            else
            {
                if (v)
                {
                    // Example: with lastTableType A and CurrentTableType B, checking returns A|B
                    // and unchecking returns A with B's bits removed. Other flags are preserved
                    // either way.
                    return lastTableType | CurrentTableType;
                }
                else
                {
                    return lastTableType & ~CurrentTableType;
                }
            }
        }
    }
}
