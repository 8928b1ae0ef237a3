/*
 * Lets a bool binding stand for one QuShuLeiXing value. Convert reports whether the bound value
 * equals the converter's QuShuLeiXing, and ConvertBack yields that value for true and None for
 * false or null.
 */
using System;
using System.Windows.Data;
using Beldevo.Model.Enums;

namespace Beldevo.Module2015.GlbTableNameList
{
    /// <summary>
    /// 趋数类型转换器
    /// </summary>
    [ValueConversion(typeof(QuShuLeiXing), typeof(bool))]
    public class QuShuLeiXingToBool : IValueConverter
    {
        public QuShuLeiXingToBool()
        {
            this.QuShuLeiXing = QuShuLeiXing.None;
        }

        /// <summary>
        /// Set on each converter instance to pick the value that reads as true; defaults to None.
        /// </summary>
        public QuShuLeiXing QuShuLeiXing
        {
            get;
            set;
        }

        #region IValueConverter 成员

        /// <summary>
        /// 趋数类型转换bool
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return false;
            }

            // A non-null value of another type makes this cast throw.
            QuShuLeiXing bindQuShuLeiXing = (QuShuLeiXing)value;

            return bindQuShuLeiXing == this.QuShuLeiXing;
        }

        /// <summary>
        /// bool转换趋数类型
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return QuShuLeiXing.None;
            }

            bool bindQuShuLeiXing = (bool)value;
            // Unchecking cannot restore the earlier value; this returns None.
            if (bindQuShuLeiXing)
            {
                return this.QuShuLeiXing;
            }
            else
            {
                return QuShuLeiXing.None;
            }
        }

        #endregion
    }
}
