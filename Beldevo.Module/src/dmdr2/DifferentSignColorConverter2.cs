/*
 * Chooses a red brush when the row's o_ and i_ columns for the field named by the converter
 * parameter hold values that differ ignoring case, and black otherwise.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using System.Data;

namespace Beldevo.Module.dmdr2
{
    public class DifferentSignColorConverter2 : IValueConverter
    {
        private string _Original;

        public string Original
        {
            get { return _Original; }
            set { _Original = value; }
        }

        private string _Target;

        public string Target
        {
            get { return _Target; }
            set { _Target = value; }
        }

        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything other than a DataRowView with a parameter falls back to black.
            if (value == null || value is DataRowView == false || parameter == null)
            {
                return new SolidColorBrush(Colors.Black);
            }
            DataRowView view = value as DataRowView;
            string fieldName = parameter.ToString();
            string os = "o_" + fieldName;
            string it = "i_" + fieldName;
            // Red needs both columns present, both non-null, and a case-insensitive difference.
            // For example, parameter name compares o_name with i_name, so Abc against abc stays
            // black while Abc against Abd turns red.
            if (view.Row.Table.Columns.Contains(os) && view.Row.Table.Columns.Contains(it)
                && view.Row[os] != null && view.Row[os] != DBNull.Value
                && view.Row[it] != null && view.Row[it] != DBNull.Value
                && 0 != string.Compare(view.Row[os].ToString(), view.Row[it].ToString(), true))
            {
                return new SolidColorBrush(Colors.Red);
            }
            return new SolidColorBrush(Colors.Black);
        }

        /// <summary>
        /// Converting back always returns null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
