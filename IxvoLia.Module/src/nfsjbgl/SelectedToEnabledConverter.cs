/*
 * Enables a control only for rows that are not selected. A boxed sbyte 0 gives true. A 1, any
 * other sbyte, or any value that is not an sbyte gives false, and that includes a boxed int 0. The
 * converter works one way only: ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace IxvoLia.Module.nfsjbgl
{
    [ValueConversion(typeof(sbyte), typeof(bool))]
    class SelectedToEnabledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is sbyte) {
                if ((sbyte)value == 0) {
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
