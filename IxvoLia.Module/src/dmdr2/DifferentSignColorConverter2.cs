/*
 * Colours a grid cell red when a row's original and imported values for one field differ, and
 * black otherwise. Convert receives the DataRowView as the value and the field name as the
 * converter parameter. It builds the column names "o_" plus the field and "i_" plus the field,
 * then compares those two values without regard to case.
 */
using System.Windows.Media;
using System.Windows.Data;
using System;
using System.Data;
using System.Globalization;

namespace IxvoLia.Module.dmdr2
{
    /// <summary>
    /// 根据不同的字段设置颜色
    /// </summary>
    public class DifferentSignColorConverter2 : IValueConverter
    {
        private string _Original;
        /// <summary>
        /// 原有数据库字段
        /// </summary>
        public string Original {
            get { return _Original; }
            set { _Original = value; }
        }

        private string _Target;
        /// <summary>
        /// 导入数据库字段
        /// </summary>
        public string Target {
            get { return _Target; }
            set { _Target = value; }
        }

        /// <summary>
        /// 属性转换
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Input that is not a row, or a missing parameter, gives black.
            if (value == null || !(value is DataRowView) || parameter == null) {
                return new SolidColorBrush(Colors.Black);
            }

            DataRowView rowView = value as DataRowView;
            string realParameter = parameter.ToString();
            // For example, the parameter "mc" compares columns o_mc and i_mc.
            string postfix1 = string.Concat("o_", realParameter);
            string postfix2 = string.Concat("i_", realParameter);

            // 若同时存在原有数据库列和导入数据库列,则比较原有数据库和导入数据库的字段值,
            // 若不一样,则设置该列颜色为红色,否则为黑色
            if (rowView.Row.Table.Columns.Contains(postfix1) && rowView.Row.Table.Columns.Contains(postfix2)
                && rowView.Row[postfix1] != null && rowView.Row[postfix1] != System.DBNull.Value
                && rowView.Row[postfix2] != null && rowView.Row[postfix2] != System.DBNull.Value
                && string.Compare(rowView.Row[postfix1].ToString(), rowView.Row[postfix2].ToString(), true) != 0) {
                // Red needs both columns, two values that are neither null nor DBNull, and strings
                // that differ ignoring case. A value missing on either side stays black, and so
                // does "Abc" against "ABC".
                return new SolidColorBrush(Colors.Red);
            } else {
                return new SolidColorBrush(Colors.Black);
            }
        }

        /// <summary>
        /// 属性转换
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns null, because a brush maps back to no field value.
            return null;
        }
    }
}
