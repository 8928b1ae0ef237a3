/*
 * Binds one element of a bool array, picked by the converter parameter as an index, to a control,
 * and writes edits back into that same array.
 */
using System;
using System.Windows.Data;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    public class ParamEnableConverter : IValueConverter
    {
        private bool[] selectedEach;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return false;
            }
            // The array is kept so ConvertBack can update it in place, which means ConvertBack
            // relies on Convert having run first on this instance. With parameter "2", element 2
            // is read here and later written.
            selectedEach = value as bool[];
            return selectedEach[System.Convert.ToInt32(parameter)];
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return selectedEach;
            }
            selectedEach[System.Convert.ToInt32(parameter)] = System.Convert.ToBoolean(value);
            return selectedEach;
        }
    }
}
