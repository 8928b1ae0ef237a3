/*
 * Maps a ShowJYSwitchOption value to the checked state of three radio-style buttons and back. The
 * buttons are named by the converter parameter: "all" for All, "formula" for Formula and "danwei"
 * for Unit. A null source value counts as All in both directions.
 */
using System;
using System.Windows.Data;
namespace Beldevo.Module2015.jbjy
{
    /// <summary>
    /// 校验：计算式，或者单位机校验
    /// </summary>
    public class VaildViewConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value is treated as All, so the "all" button shows as checked when nothing is
            // set.
            ShowJYSwitchOption vaildEnum=  ShowJYSwitchOption.All;
            if (value!=null)
            {
                // The value's string form must be a member name or number of ShowJYSwitchOption;
                // otherwise Enum.Parse throws.
                vaildEnum = (ShowJYSwitchOption)Enum.Parse(typeof(ShowJYSwitchOption), value.ToString());
            }
              // ShowJYSwitchOption 的All,Formula,Unit
            switch (parameter.ToString())
            {
                case "all":
                    return vaildEnum==ShowJYSwitchOption.All;
                case "formula":
                    return vaildEnum==ShowJYSwitchOption.Formula;
                case "danwei":
                    return vaildEnum==ShowJYSwitchOption.Unit;
            }

            // An unknown parameter leaves its button unchecked.
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null target value resets the source to All.
            if (value==null)
            {
                return ShowJYSwitchOption.All;
            }
            // Unchecking a button returns Binding.DoNothing, so with a TwoWay binding only the
            // checked button writes its value back to the source.
            bool v = System.Convert.ToBoolean(value);
            switch (parameter.ToString())
            {
                case "all":
                    if (v)
                    {
                        return ShowJYSwitchOption.All;
                    }
                    break;
                case "formula":
                    if (v)
                    {
                        return ShowJYSwitchOption.Formula;
                    }
                    break;
                case "danwei":
                    if (v)
                    {
                        return ShowJYSwitchOption.Unit;
                    }
                    break;
            }
            // An unknown parameter also ends here, so it never changes the source. The other
            // converter returns null in that case.
            return Binding.DoNothing;
        } 
    }
}
