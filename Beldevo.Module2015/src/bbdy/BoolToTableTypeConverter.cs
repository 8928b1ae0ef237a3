using System;
using System.Linq;
using System.Windows.Data;

namespace Beldevo.Module2015.bbdy
{
    /// <summary>
    /// Maps a TableType flags value to a check-box state and back. In select-all mode it compares
    /// against TableType.All; otherwise it tests and toggles the single CurrentTableType flag,
    /// using the value last seen in Convert.
    /// </summary>
    public class BoolToTableTypeConverter : IValueConverter
    {
        TableType lastTableType;
        public BoolToTableTypeConverter()
        {
            IsSelectAll = false;
            CurrentTableType = TableType.None;
        }
        public bool IsSelectAll { get; set; }
        public TableType CurrentTableType { get; set; }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TableType tableType = (TableType)value;
            // Remembered because ConvertBack gets only a bool and needs the other flags to rebuild
            // the value.
            lastTableType = tableType;
            if (IsSelectAll)
            {
                return tableType.HasFlag(TableType.All);
            }
            else
            {
                // If CurrentTableType is None (zero), HasFlag is always true.
                return tableType.HasFlag(this.CurrentTableType);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool boolvalue = (bool)value;
            if (IsSelectAll)
            {
                if (boolvalue)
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
                if (boolvalue)
                {
                    // With last value A and current flag B, checking gives A | B and unchecking
                    // gives A & ~B, so the other flags are kept.
                    return lastTableType | this.CurrentTableType;
                }
                else
                {
                    return lastTableType & (~this.CurrentTableType);
                }
            }
        }
    }
}
