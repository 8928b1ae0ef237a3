/*
 * A one-way WPF converter that colours a data row red when the paired columns "o_"+parameter and
 * "i_"+parameter hold different text (case ignored), and black in every other case. Each call
 * returns a new brush.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace Beldevo.Module.dmdr
{
    public class DifferentSignColorConverter:IValueConverter
    {
        public object Convert(object value,Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-row value or a missing parameter gives black.
            if(value==null||!(value is System.Data.DataRowView)||parameter==null)
            
            {
                return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
            }
            var row=value as System.Data.DataRowView;
            var columnName=parameter.ToString();
            // For example, the parameter "mc" compares o_mc with i_mc. "ABC" against "abc" stays
            // black, while "ABC" against "ABD" turns red.
            var ori="o_"+columnName;
            var tar="i_"+columnName;
            // If either column is missing or holds null or DBNull, the row stays black.
            if(row.Row.Table.Columns.Contains(ori)&&
                row.Row.Table.Columns.Contains(tar)&&
                row.Row[ori]!=null&&
                row.Row[ori]!=DBNull.Value&&
                row.Row[tar]!=null&&
                row.Row[tar]!=DBNull.Value&&
                string.Compare(row.Row[ori].ToString(),row.Row[tar].ToString(),true)!=0)
            {
                return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
            }
            return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
        }
        private string _Original;

        public string Original { 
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
        /// Only Convert is meaningful; this method always returns null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
