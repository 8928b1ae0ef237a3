/*
 * Value converter that turns a base image path into a hover or pressed variant, chosen by the
 * converter parameter; converting back is not supported.
 */
using System;
using System.Windows.Data;

namespace IxvoLia.View.ksdh.Converter
{
    /// <summary>
    /// 路径转换器
    /// </summary>
    public class BackgroundImageConverter : IValueConverter
    {
        /// <summary>
        /// 路径转换
        /// </summary>
        /// <param name="value">当前value值</param>
        /// <param name="targetType">目标类型</param>
        /// <param name="parameter">转换参数</param>
        /// <param name="culture">CultureInfo</param>
        /// <returns>转换后的路径</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string tag = (string)parameter;//转换参数
            string imagePath = (string)value;
            string outPath = string.Empty;

            // Any parameter other than the two names returns an empty string, and a null value
            // with a matching parameter throws on Replace.
            switch (tag)
            {
                case "isMouseOver":
                    // Every ".png" in the path is replaced, so "img/home.png" becomes
                    // "img/home_over.png".
                    outPath = imagePath.Replace(".png", "_over.png");//移动
                    break;
                case "isPressed":
                    outPath = imagePath.Replace(".png", "_pressed.png");//点击
                    break;
            }

            return outPath;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
