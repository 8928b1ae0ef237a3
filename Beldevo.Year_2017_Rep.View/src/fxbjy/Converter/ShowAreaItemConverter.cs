/*
 * Lets two radio buttons share one ShowAreaItem value. Convert tells each button whether the bound
 * value equals the member named by its converter parameter, and ConvertBack turns a checked button
 * back into that member.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Beldevo.Year_2017_Rep.View.fxbjy.Converter
{
    /// <summary>  
    /// 枚举转换  
    /// </summary>  
    public class ShowAreaItemConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>  
        /// 将强类型数值转换为控件使用的值  
        /// </summary>  
        /// <param name="value"></param>  
        /// <param name="targetType"></param>  
        /// <param name="parameter"></param>  
        /// <param name="culture"></param>  
        /// <returns></returns>  
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value counts as quanbu, so the quanbu button shows as checked.
            ShowAreaItem enumObj = ShowAreaItem.quanbu;
            if (value != null)
            {
                // This Enum.Parse call is case-sensitive and throws for a string that names no
                // member.
                enumObj = (ShowAreaItem)Enum.Parse(typeof(ShowAreaItem), value.ToString());
            }
            switch (parameter.ToString())
            {
                case "quanbu":
                    return enumObj == ShowAreaItem.quanbu;
                case "dangqian":
                    return enumObj == ShowAreaItem.dangqian;
                // A parameter other than quanbu or dangqian leaves the button unchecked.
                default:
                    return false;
            }
        }

        /// <summary>  
        /// 将控件使用的值转换为强类型数值  
        /// </summary>  
        /// <param name="value"></param>  
        /// <param name="targetType"></param>  
        /// <param name="parameter"></param>  
        /// <param name="culture"></param>  
        /// <returns></returns>  
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return ShowAreaItem.quanbu;
            }
            // A null value, a false value and an unknown parameter all give quanbu; for example,
            // unchecking the dangqian button writes quanbu back.
            bool flag = System.Convert.ToBoolean(value);
            switch (parameter.ToString())
            {
                case "quanbu":
                    if (flag)
                    {
                        return ShowAreaItem.quanbu;
                    }
                    break;
                case "dangqian":
                    if (flag)
                    {
                        return ShowAreaItem.dangqian;
                    }
                    break;
            }
            return ShowAreaItem.quanbu;
        }

        #endregion
    }
}
