/*
 * Binds one element of a bool array to a control. The converter parameter gives the index, and
 * Convert stores the bound array in a field. ConvertBack writes the new value into whichever array
 * Convert last stored and returns that array.
 */
using System;
using System.Windows.Data;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    public class SelectedAllConverter : IValueConverter
    {
        private bool[] selectedEach;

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
