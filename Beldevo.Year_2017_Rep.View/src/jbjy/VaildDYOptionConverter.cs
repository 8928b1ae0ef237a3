/*
 * Turns a stored option code into the label shown in a binding. The value's text is checked for
 * "1" first, giving 系统, and then for "2", giving 自定义. Any other value passes through unchanged,
 * and null stays null. Converting back always yields null.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace Beldevo.Year_2017_Rep.View.jbjy
{
    public class VaildDYOptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                string strValue = value.ToString();
                //系统 自定义
                if (strValue.Contains("1"))
                {
                    return "系统";
                }
                else if (strValue.Contains("2"))
                {
                    return "自定义";
                }
                else
                {
                    return value;
                }
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Edits made through the binding are not converted back; null is returned.
            return null;
        }
    }
}
