using System;
using System.Windows.Data;

namespace Beldevo.Year_2017_Rep.View.jybdsm
{
    public class CommentTypeConverter : IValueConverter
    {
        /// <summary>
        /// 为选择条件转换
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool? selectIndex = null;
            if (value != null)
                selectIndex = System.Convert.ToBoolean(value);
            switch (parameter.ToString())
            {
                case "All":
                    return !selectIndex.HasValue;
                case "Commented":
                    return selectIndex == true;
                case "NoCommented":
                    return selectIndex == false;
                default: return false;
            }
        }

        /// <summary>
        /// Selecting All returns null, which the Convert side reads as All; unchecking an option
        /// writes nothing back, so the newly checked option stays.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return null;
            var selected = System.Convert.ToBoolean(value);
            switch (parameter.ToString())
            {
                case "All":
                    return selected ? null : Binding.DoNothing;
                case "Commented":
                    return selected ? (object)true : Binding.DoNothing;
                case "NoCommented":
                    return selected ? (object)false : Binding.DoNothing;
                default: return null;
            }
        }


    }
}
