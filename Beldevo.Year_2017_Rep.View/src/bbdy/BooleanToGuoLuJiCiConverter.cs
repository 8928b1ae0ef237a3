using System;
using System.Windows.Data;
using System.Globalization;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    /// <summary>  
    /// 枚举绑定单选按钮  
    /// </summary>  
    public class BooleanToGuoLuJiCiConverter : IValueConverter
    {
        /// <summary>  
        /// 将强类型数值转换为控件使用的值  
        /// </summary>  
        /// <param name="value"></param>  
        /// <param name="targetType"></param>  
        /// <param name="parameter"></param>  
        /// <param name="culture"></param>  
        /// <returns></returns>  
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // Without a parameter the button is shown unchecked; the value itself is not parsed
            // then.
            if (parameter == null)
                return false;
            // Parsing ignores case, so "shi" and "Shi" both match; an unknown name makes
            // Enum.Parse throw.
            GuoLuJiCiOption option = (GuoLuJiCiOption)Enum.Parse(typeof(GuoLuJiCiOption), value.ToString(), true);
            bool retVal = false;
            switch (parameter.ToString())
            {
                case "Sheng":
                    retVal = (option == GuoLuJiCiOption.Sheng);
                    break;
                case "Shi":
                    retVal = (option == GuoLuJiCiOption.Shi);
                    break;
                case "Xian":
                    retVal = (option == GuoLuJiCiOption.Xian);
                    break;
                case "Xiang":
                    retVal = (option == GuoLuJiCiOption.Xiang);
                    break;
            }
            return retVal;
        }

        /// <summary>  
        /// 将控件使用的值转换为强类型数值  
        /// </summary>  
        /// <param name="value"></param>  
        /// <param name="targetType"></param>  
        /// <param name="parameter"></param>  
        /// <param name="culture"></param>  
        /// <returns></returns>  
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // With no parameter, and for an unknown parameter below, the result is Sheng.
            if (parameter == null)
                return GuoLuJiCiOption.Sheng;
            bool chk = System.Convert.ToBoolean(value);
            // An unchecked button writes nothing back, so the option of the newly checked one stays.
            if (!chk)
                return Binding.DoNothing;
            GuoLuJiCiOption option = GuoLuJiCiOption.Sheng;
            switch (parameter.ToString())
            {
                case "Sheng":
                    if (chk)
                        option = GuoLuJiCiOption.Sheng;
                    break;
                case "Shi":
                    if (chk)
                        option = GuoLuJiCiOption.Shi;
                    break;
                case "Xian":
                    if (chk)
                        option = GuoLuJiCiOption.Xian;
                    break;
                case "Xiang":
                    if (chk)
                        option = GuoLuJiCiOption.Xiang;
                    break;
            }
            return option;
        }
    }
}
