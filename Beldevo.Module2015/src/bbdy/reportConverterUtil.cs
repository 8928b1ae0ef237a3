/*
 * Holds two WPF value converters that bind a group of toggles to one value, each toggle carrying
 * its option name in ConverterParameter. Convert returns true for the toggle whose parameter
 * matches the bound value. ConvertBack turns a checked toggle back into that value.
 * BooleanToMoneyUnitConverter maps yuan, qianyuan, wanyuan and yiyuan to 1, 0.001, 0.0001 and
 * 0.000000001. BooleanToGuoLuJiCiConverter maps Sheng, Shi, Xian and Xiang to GuoLuJiCiOption
 * members, with Shi becoming City.
 */
using System;
using System.Windows.Data;

namespace Beldevo.Module2015.bbdy
{
    /// <summary>
    /// boolean类型的数字单位转换器
    /// </summary>
    public class BooleanToMoneyUnitConverter : IValueConverter
    {
        /// <summary>
        /// A null value yields the integer 1, not a bool. Otherwise the parameter must be non-null
        /// and the value convertible to double. Exact equality works because ConvertBack returns
        /// the same literals: after wanyuan is checked the source holds 0.0001, so wanyuan converts
        /// to true and yuan to false. An unknown parameter gives false.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return 1;

            double valueDouble = System.Convert.ToDouble(value);
            bool returnBoolean = false;
            switch (parameter.ToString())
            {
                case "yuan":
                    returnBoolean = valueDouble == 1;
                    break;
                case "qianyuan":
                    returnBoolean = valueDouble == 0.001;
                    break;
                case "wanyuan":
                    returnBoolean = valueDouble == 0.0001;
                    break;
                case "yiyuan":
                    returnBoolean = valueDouble == 0.000000001;
                    break;
                default:
                    break;
            }
            return returnBoolean;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // With a null parameter, 1 is returned before the value is read.
            if (parameter == null)
                return 1;

            bool valueBoolean = System.Convert.ToBoolean(value);
            // An unchecked button writes nothing back, so the unit of the newly checked one stays.
            if (!valueBoolean)
                return Binding.DoNothing;
            // 1 is also the result for an unknown parameter name when the toggle is checked.
            double returnDouble = 1;
            switch (parameter.ToString())
            {
                case "yuan":
                    if (valueBoolean)
                        returnDouble = 1;
                    break;
                case "qianyuan":
                    if (valueBoolean)
                        returnDouble = 0.001;
                    break;
                case "wanyuan":
                    if (valueBoolean)
                        returnDouble = 0.0001;
                    break;
                case "yiyuan":
                    if (valueBoolean)
                        returnDouble = 0.000000001;
                    break;
                default:
                    break;
            }
            return returnDouble;
        }
    }

    /// <summary>
    /// boolean类型的国绿，集绿转换器
    /// </summary>
    public class BooleanToGuoLuJiCiConverter : IValueConverter
    {
        /// <summary>
        /// 其中value是Enum，参数是字符串。字符串包括：省、市、县、乡
        /// 根据Enum和parameter的情况
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // value must be non-null and parse as a GuoLuJiCiOption, matched case-insensitively,
            // or Enum.Parse throws; "Shi" is compared with City.
            if (parameter == null)
                return false;
            GuoLuJiCiOption mage = (GuoLuJiCiOption)Enum.Parse(typeof(GuoLuJiCiOption), value.ToString(), true);
            bool returnBoolean = false;
            switch (parameter.ToString())
            {
                case "Sheng":
                    returnBoolean = mage == GuoLuJiCiOption.Sheng;
                    break;
                case "Shi":
                    returnBoolean = mage == GuoLuJiCiOption.City;
                    break;
                case "Xian":
                    returnBoolean = mage == GuoLuJiCiOption.Xian;
                    break;
                case "Xiang":
                    returnBoolean = mage == GuoLuJiCiOption.Xiang;
                    break;
                default:
                    break;
            }
            return returnBoolean;
        }

        /// <summary>
        /// A null parameter, or an unknown parameter, falls back to Sheng.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (parameter == null)
                return GuoLuJiCiOption.Sheng;
            bool valueBoolean = System.Convert.ToBoolean(value);
            // An unchecked button writes nothing back, so the option of the newly checked one stays.
            if (!valueBoolean)
                return Binding.DoNothing;

            // Shi writes City, matching Convert, so the round trip selects the same toggle.
            GuoLuJiCiOption returnOption = GuoLuJiCiOption.Sheng;
            switch (parameter.ToString())
            {
                case "Sheng":
                    if (valueBoolean)
                        returnOption = GuoLuJiCiOption.Sheng;
                    break;
                case "Shi":
                    if (valueBoolean)
                        returnOption = GuoLuJiCiOption.City;
                    break;
                case "Xian":
                    if (valueBoolean)
                        returnOption = GuoLuJiCiOption.Xian;
                    break;
                case "Xiang":
                    if (valueBoolean)
                        returnOption = GuoLuJiCiOption.Xiang;
                    break;
                default:
                    break;
            }
            return returnOption;
        }
    }
}
