/*
 * Converts between a numeric unit-type code and its display label for WPF bindings. It also turns
 * a DataGrid row into its one-based row number.
 */
using System;
using System.Globalization;

using System.Windows.Controls;
using System.Windows.Data;

using IxvoLia.Configuration;



namespace IxvoLia.View.AccountSets
{
    //用来将数字转化成填报单位的显示对象
    public class DataConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // value must not be null. Any text other than "0" or "1" converts to an empty string.
            string tempstr = value.ToString();
            string re = string.Empty;
            switch(tempstr)
            {
                case "0":
                    re = "单个学校（单位）";
                    break;
                case "1":
                    re = "教育行政部门";
                    break;
            }
            return re;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Text other than the two known labels converts back to 0, the same code as the first
            // label.
            string tempstr = value.ToString();
            int re = 0;
            switch(tempstr)
            {
                case "单个学校（单位）":
                    re = 0;
                    break;
                case "教育行政部门":
                    re = 1;
                    break;
            }
            return re;
        }
    }

    public class RowToIndexConv : IValueConverter 
	{ 
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) 
		{
            // value must be a DataGridRow. The first row shows as 1.
            DataGridRow row = value as DataGridRow;//获取当前的行  
            return row.GetIndex() + 1;  
		} 
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) 
		{ 
			throw new NotSupportedException(); 
		} 
	} 
}
