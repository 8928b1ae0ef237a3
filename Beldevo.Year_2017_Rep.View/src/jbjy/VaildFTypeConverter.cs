/*
 * Shows a value's text as a label: text containing "1" gives 强制, else text containing "2" gives
 * 提示, else the value is returned unchanged. Null stays null, and ConvertBack always returns null.
 */
using System;
using System.Windows.Data;

namespace Beldevo.Year_2017_Rep.View.jbjy
{
    public class VaildFTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            string strV = value.ToString();
            // Contains is used, not equality, so "12" maps to 强制 because "1" is tested first.
            if (strV.Contains("1"))   
            {
                return "强制";
            }
            else if (strV.Contains("2"))
            {
                return "提示";
            }    
            else
            {
                return value;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
