/*
 * Turns a validation type value into a display label. Any value whose text contains "1" becomes
 * 强制, otherwise one containing "2" becomes 提示, and all other values pass through unchanged.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace Beldevo.Module2015.jbjy
{
    /// <summary>
    /// 强制校验,提示校验转换器
    /// </summary>
    public class VaildFTypeConverter : IValueConverter
    {
        /// <summary>
        /// 根据值中是否包含1或2，来判断强制或提示
        /// 强制，优先级高
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;
            string str = value.ToString();
            // "1" is checked first, so "12" and "21" both map to 强制. Null returns null, and
            // ConvertBack always returns null.
            if (str.Contains("1"))
                return "强制";
            else if (str.Contains("2"))
                return "提示";
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
