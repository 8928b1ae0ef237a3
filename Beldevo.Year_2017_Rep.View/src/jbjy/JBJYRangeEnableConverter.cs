/*
 * Binds one element of a bool array to a control, with the index given as the converter parameter.
 * The array seen in Convert is remembered and changed in place by ConvertBack.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Beldevo.Year_2017_Rep.View.jbjy
{
    public class JBJYRangeEnableConverter : IValueConverter
    {
        #region private
        private bool[] selectedEach;
        #endregion

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return false;
            }

            selectedEach = value as bool[];
            // Example: parameter "2" on {true, false, false} returns false.
            return selectedEach[System.Convert.ToInt32(parameter)];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return selectedEach;
            }
            // Writes into the remembered array and returns that same array, so the bound source
            // receives its own array, now changed.
            selectedEach[System.Convert.ToInt32(parameter)] = System.Convert.ToBoolean(value);
            return selectedEach;
        }

        #endregion
    }
}
