/*
 * Turns a 0/1 flag into Chinese display text, and the converter parameter chooses the mode.
 * "state" shows the current status (禁用/在用), and "text" shows the opposite action (启用/禁用).
 * ConvertBack maps each text back to its flag.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace IxvoLia.Module.nfsjbgl
{
    public class NFSJSelectedConverter : IValueConverter
    {
        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter must not be null; a null parameter throws NullReferenceException.
            switch (parameter.ToString()) {
                case "state":
                    if (value == null)
                        return "禁用";

                    // Convert.ToByte throws on non-numeric text or on values outside 0–255. Other
                    // bytes, such as 2, fall through and return null.
                    if(System.Convert.ToByte(value) == 0)
                        return "禁用";

                    if (System.Convert.ToByte(value) == 1)
                        return "在用";
                    break;
                case "text":
                    if (value == null)
                        return "启用";

                    if (System.Convert.ToByte(value) == 0)
                        return "启用";

                    if (System.Convert.ToByte(value) == 1)
                        return "禁用";
                    break;
            }

            // An unknown parameter, or a flag other than 0 or 1, returns null.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (parameter.ToString()) {
                case "state":
                    if (value == null)
                        return 0;

                    // A string not listed here returns null.
                    switch (value.ToString()) {
                        case "禁用":
                            return 0;
                        case "在用":
                            return 1;
                    }
                    break;
                case "text":
                    // In "text" mode a null value maps back to 1, although Convert shows a null
                    // flag as 启用, which ConvertBack maps to 0.
                    if (value == null)
                        return 1;
                    switch (value.ToString()) {
                        case "禁用":
                            return 1;
                        case "启用":
                            return 0;
                    }
                    break;
            }
            return null;
        }

        #endregion
    }
}
