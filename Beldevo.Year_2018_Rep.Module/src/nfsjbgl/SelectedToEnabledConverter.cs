/*
 * Turns a sbyte Selected flag into an enabled state: 0 gives true, any other sbyte gives false,
 * and a value of any other type, null included, gives false.
 */
using System;
using System.Windows.Data;

namespace Beldevo.Year_2018_Rep.Module.nfsjbgl
{
    class SelectedToEnabledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is sbyte)
            {
                sbyte selected = (sbyte)value;
                if (selected == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Conversion back throws, so bindings must be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public SelectedToEnabledConverter()
        {
        }
    }
}
