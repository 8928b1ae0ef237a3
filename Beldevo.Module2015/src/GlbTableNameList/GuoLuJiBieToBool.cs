/*
 * Turns a GuoLuJiBie binding value into a bool that is true only when it equals the converter's
 * own GuoLuJiBie. ConvertBack turns the bool back into that value or into None.
 */
using System;
using System.Windows.Data;
using Beldevo.Model.Enums;
using IxvoLia.Model.Enums;

namespace Beldevo.Module2015.GlbTableNameList
{
    /// <summary>
    /// 过录级次转换器
    /// </summary>
    [ValueConversion(typeof(GuoLuJiBie), typeof(bool))]
    public class GuoLuJiBieToBool : IValueConverter
    {
        public GuoLuJiBieToBool()
        {
            this.GuoLuJiBie = GuoLuJiBie.None;
        }

        /// <summary>
        /// The value this instance maps to true; it starts as None.
        /// </summary>
        public GuoLuJiBie GuoLuJiBie
        {
            get;
            set;
        }

        #region IValueConverter 成员

        /// <summary>
        /// 过录级次转换bool
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return false;
            }

            // Unboxing throws InvalidCastException if the bound value is not a GuoLuJiBie.
            GuoLuJiBie bindGuoLuJiBie = (GuoLuJiBie)value;

            return bindGuoLuJiBie == this.GuoLuJiBie;
        }

        /// <summary>
        /// bool转换过录级次
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return GuoLuJiBie.None;
            }

            bool bindGuoLuJiBie = (bool)value;
            // False, like null, maps to None rather than to any earlier value.
            if (bindGuoLuJiBie)
            {
                return this.GuoLuJiBie;
            }
            else
            {
                return GuoLuJiBie.None;
            }
        }

        #endregion
    }
}
