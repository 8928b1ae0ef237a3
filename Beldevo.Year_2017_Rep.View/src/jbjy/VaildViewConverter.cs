/*
 * Converts a ShowJYSwitchOption value to and from the checked state of one of several controls.
 * Each control names its mode through the converter parameter "all", "formula" or "danwei".
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.JTableLib;
using System.Windows;
using IxvoLia.JTableLib.Common;
using log4net;
using IxvoLia.Configuration;
using WPF.MDI;
using Beldevo.Year_2017_Rep.DataAccess.School;
using Beldevo.Year_2017_Rep.DataAccess;
using System.Windows.Controls;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using IxvoLia.FtpService;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.ExcelSpliter;
using IxvoLia.Module;
using System.Windows.Forms;

namespace Beldevo.Year_2017_Rep.View.jbjy
{
    public class VaildViewConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// The value is matched by its text to an enum member name, so either a string or the enum
        /// itself works. A name that is not a member makes Enum.Parse throw, and null counts as
        /// All. The result is true only for the control whose parameter names the current mode, and
        /// false for any other parameter.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ShowJYSwitchOption showType = ShowJYSwitchOption.All;
            if (value != null)
            {
                showType = (ShowJYSwitchOption)Enum.Parse(typeof(ShowJYSwitchOption), value.ToString());
            }
            switch (parameter.ToString())
            {
                case "all":
                    return showType == ShowJYSwitchOption.All;
                case "formula":
                    return showType == ShowJYSwitchOption.Formula;
                case "danwei":
                    return showType == ShowJYSwitchOption.DanWei;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only a checked (true) control sets its own mode; an unchecked control writes nothing
        /// back. An unknown parameter or a null value gives All.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return ShowJYSwitchOption.All;
            }
            // System.Convert.ToBoolean accepts a bool or text such as "True"; other text throws a
            // FormatException.
            bool val = System.Convert.ToBoolean(value);
            switch (parameter.ToString())
            {
                case "all":

                    if (val)
                    {
                        return ShowJYSwitchOption.All;
                    }
                    break;
                case "formula":
                    if (val)
                    {
                        return ShowJYSwitchOption.Formula;
                    }
                    break;
                case "danwei":
                    if (val)
                    {
                        return ShowJYSwitchOption.DanWei;
                    }
                    break;
                default:
                    return ShowJYSwitchOption.All;
            }
            // Binding.DoNothing tells WPF to leave the source unchanged. An unchecking control
            // therefore never overwrites the mode set by the control that was just checked.
            return System.Windows.Data.Binding.DoNothing;
        }
    }
}
