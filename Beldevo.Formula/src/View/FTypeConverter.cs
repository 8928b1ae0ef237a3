/*
 * Turns a formula type value into a display label for a one-way WPF binding. Text containing "1"
 * maps to "强制", text containing "2" maps to "提示", anything else passes through unchanged, and null
 * stays null.
 */
using Beldevo.Formula.View.ViewModel;
using GalaSoft.MvvmLight.Command;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Model;

namespace Beldevo.Formula.View
{
    public class FTypeConverter : System.Windows.Data.IValueConverter
    {

        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;
            string ftype = value.ToString();
            // The "1" test runs first, so a text such as "12" gets the first label.
            if (ftype.Contains("1"))
            {
                return "强制";
            }
            else if (ftype.Contains("2"))
            {
                return "提示";
            }
            return value;
        }

        /// <summary>
        /// Always null, so edits are not converted back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }


   
}
