/*
 * Turns a .png image path into its hover or pressed variant for bindings. The parameter
 * "isMouseOver" replaces every ".png" with "_over.png" and "isPressed" replaces it with
 * "_pressed.png", so "btn.png" becomes "btn_over.png". Any other parameter returns an empty
 * string.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Beldevo.Module2015.ksdh.Converter
{
    public class BackgroundImageConverter : IValueConverter
    {
        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string strParameter = (string)parameter;
            string strValue = (string)value;
            string strPath = string.Empty;

            switch (strParameter)
            {
                //鼠标移上去使用的图标
                case "isMouseOver":
                    strPath = strValue.Replace(".png", "_over.png");
                    break;
                //鼠标按下时使用的图标
                case "isPressed":
                    strPath = strValue.Replace(".png", "_pressed.png");
                    break;
            }
            return strPath;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion is one-way, so converting back always throws.
            throw new NotSupportedException();
        }

        #endregion
    }
}
