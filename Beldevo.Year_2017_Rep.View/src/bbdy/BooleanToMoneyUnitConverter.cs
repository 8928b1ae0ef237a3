/*
 * Maps a numeric money-unit scale to a checked state for one option, and maps a checked option
 * back to its scale. The converter parameter names the option: "yuan" pairs with 1, "qianyuan"
 * with 0.001, "wanyuan" with 0.0001 and "yiyuan" with 0.00000001. Convert reports whether the
 * bound scale equals that option's constant. ConvertBack writes the constant only when the option
 * becomes checked.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    /// <summary>  
    /// unitType 到 樣式轉換 轉換器  
    /// </summary>  
    public class BooleanToMoneyUnitConverter : IValueConverter
    {
        /// <summary>  
        /// 正向轉換  
        /// </summary>  
        /// <param name="value">要轉換的值</param>  
        /// <param name="targetType">目標樣式類型</param>  
        /// <param name="parameter">轉換等參數</param>  
        /// <param name="culture">区域信息</param>  
        /// <returns>是或否</returns>  
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value yields the integer 1, not a boolean, so the target gets 1 rather than
            // true or false.
            if (value == null)
            {
                return 1;
            }
            else
            {
                // The scale is compared exactly against the option's constant. For example, value
                // 0.0001 with parameter "wanyuan" gives true, and with "yuan" gives false.
                double moneyUnit = System.Convert.ToDouble(value);
                // A parameter that matches none of the four cases leaves this false.
                bool isChecked = false;
                switch (parameter.ToString())
                {
                    case "yuan":
                        isChecked = moneyUnit == 1;
                        break;
                    case "qianyuan":
                        isChecked = moneyUnit == 0.001;
                        break;
                    case "wanyuan":
                        isChecked = moneyUnit == 0.0001;
                        break;
                    case "yiyuan":
                        isChecked = moneyUnit == 0.00000001;
                        break;
                }
                return isChecked;
            }
        }

        /// <summary>  
        /// 反向轉換  
        /// </summary>  
        /// <param name="value">要转换的值</param>  
        /// <param name="targetType">目标样式类型</param>  
        /// <param name="parameter">转换等参数</param>  
        /// <param name="culture">区域信息</param>  
        /// <returns>是,否转換成樣式</returns>  
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (parameter == null)
            {
                return 1;
            }
            // Only a checked option changes the source. For false, Binding.DoNothing tells the
            // binding to leave the source value as it is.
            bool isSelected = System.Convert.ToBoolean(value);
            if (!isSelected)
            {
                return Binding.DoNothing;
            }
            // This default of 1 is also what a checked option with an unrecognised parameter
            // writes back.
            double moneyUnit = 1;
            switch (parameter.ToString())
            {
                // When a button is unchecked, nothing is written back, so the unit chosen by the
                // newly checked button stays.
                case "yuan":
                    if (isSelected)
                        moneyUnit = 1;
                    break;
                case "qianyuan":
                    if (isSelected)
                        moneyUnit = 0.001;
                    break;
                case "wanyuan":
                    if (isSelected)
                        moneyUnit = 0.0001;
                    break;
                case "yiyuan":
                    if (isSelected)
                        moneyUnit = 0.00000001;
                    break;
            }
            return moneyUnit;
        }
    }

}
