/*
 * Derives a button-state image path from a base PNG path, with the mouse state passed as the
 * converter parameter.
 */
using System;
using System.Windows.Data;

namespace Beldevo.Year_2017_Rep.View.ksdh.Converter
{
    /// <summary>
    /// 获取背景图片路径转换器
    /// </summary>
    public class BackgroundImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string mouseEvent = (string)parameter;
            string imgPath = (string)value;
            string result = string.Empty;
            // Example: "img/btn.png" with "isMouseOver" gives "img/btn_over.png". Replace changes
            // every ".png" in the path. Any other parameter, null included, returns an empty
            // string.
            switch (mouseEvent)
            {
                case "isMouseOver":
                    result = imgPath.Replace(".png", "_over.png");
                    break;
                case "isPressed":
                    result = imgPath.Replace(".png", "_pressed.png");
                    break;
                default:
                    break;
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotSupportedException();
        }
    }
}
