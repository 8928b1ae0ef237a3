/*
 * Converts between a stored numeric code and its display text for a WPF binding. Null or a zero
 * value shows as an empty string, and blank or "0" text is written back as 0.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Beldevo.Year_2017_Rep.View.jblr
{
    public class LXGXDMXXLBDMZeroConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (value.ToString() == "0")
            {
                return string.Empty;
            }
            return value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return 0;
            }
            if (string.IsNullOrEmpty(value.ToString()))
            {
                return 0;
            }
            if (value.ToString() == "0")
            {
                return 0;
            }
            // Any other text is parsed with short.Parse, which throws for non-numeric text or
            // numbers outside -32768 to 32767.
            return short.Parse(value.ToString());
        }

        #endregion
    }
}
