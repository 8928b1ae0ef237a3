/*
 * Inverts a boolean for WPF bindings in both directions with System.Convert.ToBoolean, so true
 * becomes false and back.
 */
using System;
using System.Windows.Data;

namespace Beldevo.JTableLib.Converter
{
    /// <summary>
    /// 布尔到布尔值转换
    /// </summary>
    public class BooleanReverseConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value gives false rather than the inverse of false. A string other than
            // "True" or "False" makes ToBoolean throw.
            if (value == null)
                return false;
            return !System.Convert.ToBoolean(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return false;

            return !System.Convert.ToBoolean(value);
        }

        #endregion
    }
}
