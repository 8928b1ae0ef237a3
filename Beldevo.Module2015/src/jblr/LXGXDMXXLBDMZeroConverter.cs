/*
 * Shows numeric code values with zero as a blank cell and turns edited text back into a number.
 */
using System;
using System.Windows.Data;
using System.Windows.Automation.Peers;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows;

namespace Beldevo.Module2015.jblr
{
    /// <summary>
    /// 当绑定对象的特定属性被设置为0时将设置目标属性为string.Empty
    /// </summary>
    public class LXGXDMXXLBDMZeroConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// null and any value whose text is exactly "0" become an empty string, so 0 gives "" and
        /// 12 gives "12".
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            if (value.ToString() == "0")
                return string.Empty;

            return value.ToString();
        }

        /// <summary>
        /// null, blank or "0" text comes back as the int 0, and other text is parsed as Int16, so
        /// "12" gives (short)12. Text that is not a number or lies outside -32768 to 32767, such as
        /// "40000", throws from Int16.Parse.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return 0;

            if (string.IsNullOrEmpty(value.ToString()))
                return 0;

            if (value.ToString() == "0")
                return 0;

            return Int16.Parse(value.ToString());
        }

        #endregion
    }
}
