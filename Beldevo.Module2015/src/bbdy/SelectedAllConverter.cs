/*
 * Maps a bound bool array to the checkbox at the index given by the converter parameter, and
 * writes checkbox changes back into that same array.
 */
using System;
using System.Windows.Data;

namespace Beldevo.Module2015.bbdy
{
    /// <summary>
    /// 筛选框 绑定逻辑
    /// </summary>
    public class SelectedAllConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Holds the array last passed to Convert; every binding that uses this converter instance
        /// shares it.
        /// </summary>
        bool[] selectedEach;
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return false;

            selectedEach = (bool[])value;
            return selectedEach[System.Convert.ToInt32(parameter)];
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return selectedEach;

            // Writes into the array stored by the last Convert call and returns that same array.
            // For example, parameter 2 and value true change only element 2.
            selectedEach[System.Convert.ToInt32(parameter)] = System.Convert.ToBoolean(value);
            return selectedEach;
        }
    }
}
