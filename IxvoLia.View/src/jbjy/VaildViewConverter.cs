/*
 * Maps a ShowJYSwitchOption value to the checked state of the radio button named by the converter
 * parameter, and maps a checked button back to its option. Convert treats a null value as All.
 * ConvertBack writes a value for a known button only when it is checked.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace IxvoLia.View.jbjy
{
    /// <summary>
    /// Radio-button converter for ShowJYSwitchOption. The parameter "danwei" corresponds to the
    /// Unit option.
    /// </summary>
    public class VaildViewConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ShowJYSwitchOption selected = ShowJYSwitchOption.All;
            // Parses the value's text as a member name or number; text that matches neither
            // throws.
            if (value != null)
                selected = (ShowJYSwitchOption)Enum.Parse(typeof(ShowJYSwitchOption), value.ToString());
            // A null parameter throws here, while an unknown one leaves the button unchecked.
            switch (parameter.ToString())
            {
                case "all":
                    return selected == ShowJYSwitchOption.All;
                case "formula":
                    return selected == ShowJYSwitchOption.Formula;
                case "danwei":
                    return selected == ShowJYSwitchOption.Unit;
                default:
                    return false;
            }

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unchecking a button returns Binding.DoNothing, so with a TwoWay binding only the
            // checked button writes its value back to the source.
            if (value == null)
                return ShowJYSwitchOption.All;
            var selected = System.Convert.ToBoolean(value);
            switch (parameter.ToString())
            {
                case "all":
                    if (selected)
                        return ShowJYSwitchOption.All;
                    break;
                case "formula":
                    if (selected)
                        return ShowJYSwitchOption.Formula;
                    break;
                case "danwei":
                    if (selected)
                        return ShowJYSwitchOption.Unit;
                    break;
                // An unknown parameter writes All back whether its button was checked or
                // unchecked.
                default:
                    return ShowJYSwitchOption.All;
            }
            return Binding.DoNothing;
        }
    }
}
