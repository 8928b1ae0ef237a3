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
            if (value != null)
                selected = (ShowJYSwitchOption)Enum.Parse(typeof(ShowJYSwitchOption), value.ToString());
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
            // Every case other than a checked "formula" or "danwei" button falls back to All.
            // Unchecking a button therefore also reports All.
            if (value == null)
                return ShowJYSwitchOption.All;
            var selected = System.Convert.ToBoolean(value);
            switch (parameter.ToString())
            {
                case "all":
                    return ShowJYSwitchOption.All;
                case "formula":
                    if (selected)
                        return ShowJYSwitchOption.Formula;
                    break;
                case "danwei":
                    if (selected)
                        return ShowJYSwitchOption.Unit;
                    break;
                default:
                    break;
            }
            return ShowJYSwitchOption.All;
        }
    }
}
