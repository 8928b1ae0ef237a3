/*
 * Binds one flag of a bool array to a control, using the converter parameter as the index, and
 * converts a null value to false. Convert keeps the array in a field, so ConvertBack writes the
 * new flag into that same array and returns it.
 */
using System;
using System.Windows;
using System.Windows.Data;


namespace Beldevo.Module2015.jbjy
{
    public class JBJYRangeEnableConverter : IValueConverter
    {
        bool[] selectedEach;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return false;
            selectedEach = value as bool[];
            return selectedEach[System.Convert.ToInt32(parameter)];
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return selectedEach;
            selectedEach[System.Convert.ToInt32(parameter)] = System.Convert.ToBoolean(value);
            return selectedEach;
        }
    }
}
