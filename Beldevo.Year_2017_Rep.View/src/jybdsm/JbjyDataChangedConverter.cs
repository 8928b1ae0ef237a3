/*
 * Maps a ShowSwitch value to the checked state of one option per switch name, given as the
 * converter parameter, and back. A null source counts as All in both directions, and unchecking
 * any option writes All back.
 */
using System;
using System.Windows.Data;

namespace Beldevo.Year_2017_Rep.View.jybdsm
{
    /// <summary>
    /// 校验变动事由开关转换 
    /// </summary>
    public class JbjyDataChangedConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ShowSwitch swith = ShowSwitch.All;
            if (value != null)
                swith = (ShowSwitch)Enum.Parse(typeof(ShowSwitch), value.ToString());
            switch (parameter.ToString())
            {
                case "All":
                    return swith== ShowSwitch.All;
                case "changedReason":
                    return swith== ShowSwitch.changedReason;
                case "DWMC":
                    return swith== ShowSwitch.DWMC;
                case "zhibiaoName":
                    return swith== ShowSwitch.zhibiaoName;
                default: return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return ShowSwitch.All;
            var selected = System.Convert.ToBoolean(value);
            switch (parameter.ToString())
            {
                case "All":
                    return selected ? ShowSwitch.All : ShowSwitch.All;
                case "changedReason":
                    // Each named option maps to the ShowSwitch member of the same name, so a
                    // checked "DWMC" writes ShowSwitch.DWMC; an unknown parameter also yields All.
                    return selected ? ShowSwitch.changedReason : ShowSwitch.All;
                case "DWMC":
                    return selected ? ShowSwitch.DWMC : ShowSwitch.All;
                case "zhibiaoName":
                    return selected ? ShowSwitch.zhibiaoName : ShowSwitch.All;
                default: return ShowSwitch.All;
            }
        }
    }
}
