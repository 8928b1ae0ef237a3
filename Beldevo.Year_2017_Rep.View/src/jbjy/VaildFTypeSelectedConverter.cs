/*
 * Maps a nullable formula type to the checked state of options named by the converter parameter:
 * "all" stands for no type, and "1" and "2" stand for those type numbers. Convert tells whether an
 * option matches the bound value, and ConvertBack turns a newly checked option back into that
 * value.
 */
using System;
using System.Windows.Data;

namespace Beldevo.Year_2017_Rep.View.jbjy
{
    /// <summary>
    /// 转换公式类型选择为bool值
    /// 
    /// </summary>
    public class VaildFTypeSelectedConverter:IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int? selectIndex = null;
            // Any value Convert.ToInt32 accepts works, so a boxed 2 or the string "2" both select
            // option "2"; null leaves selectIndex empty and selects only "all".
            if (value != null)
                selectIndex = System.Convert.ToInt32(value);
            switch (parameter.ToString())
            {
                case "all":
                    return !selectIndex.HasValue;
                case "1":
                    return selectIndex==1;
                case "2":
                    return selectIndex==2;
                default: return false;
            }
        }

        /// <summary>
        /// Checking "all" yields null, meaning no type filter. Unchecking an option writes nothing
        /// back, so the type of the newly checked one stays.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return null;
            var selected = System.Convert.ToBoolean(value);
            if (!selected) return Binding.DoNothing;
            switch (parameter.ToString())
            {
                case "all":
                    return selected ? (int?)null : (int?)null;
                case "1":
                    return selected ? (int?)1 : (int?)null;
                case "2":
                    return selected ? (int?)2 : (int?)null;
                default: return null;
            }
        }
    }
}
