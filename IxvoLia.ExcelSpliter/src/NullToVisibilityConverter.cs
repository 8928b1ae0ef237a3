/*
 * A multi-binding converter that shows an element only when the first two bound values are both
 * true, and collapses it otherwise. Converting back is not supported.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace IxvoLia.ExcelSpliter
{
    public class NullToVisibilityConverter : IMultiValueConverter
    {
        #region IMultiValueConverter 成员

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // values[0] and values[1] must be boxed booleans, since the casts throw for null or
            // other types. values[1] is read only when values[0] is true.
            if ((bool)values[0] && (bool)values[1])
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
