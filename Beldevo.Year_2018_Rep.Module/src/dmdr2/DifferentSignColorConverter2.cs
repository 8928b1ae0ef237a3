/*
 * Binding converter that colours a cell red when a row's original and imported values for one
 * column differ, and black otherwise.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;

namespace Beldevo.Year_2018_Rep.Module.dmdr2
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
        /// <summary>
        /// The converter parameter names the column. The row must hold both o_&lt;column&gt; and
        /// i_&lt;column&gt;, both non-null, and their text must differ ignoring case. Example:
        /// parameter MC with o_MC abc and i_MC ABC stays black, while abc against abd turns red.
        /// Any other value type or a missing parameter gives black.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || !(value is System.Data.DataRowView) || parameter == null)
            {
                return new SolidColorBrush(Colors.Black);
            }
            System.Data.DataRowView dataRow = value as System.Data.DataRowView;
            string column = parameter.ToString();
            string originalColumn = "o_" + column;
            string targetColumn = "i_" + column;

            if (dataRow.Row.Table.Columns.Contains(originalColumn)
                && dataRow.Row.Table.Columns.Contains(targetColumn)
                && dataRow.Row[originalColumn] != null 
                && dataRow.Row[originalColumn]  != DBNull.Value 
                && dataRow.Row[targetColumn] != null
                && dataRow.Row[targetColumn] != DBNull.Value
                && string.Compare(dataRow.Row[originalColumn].ToString(),dataRow.Row[targetColumn].ToString(),true) != 0)
            {
                return new SolidColorBrush(Colors.Red);
            }
            return new SolidColorBrush(Colors.Black);
           
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
