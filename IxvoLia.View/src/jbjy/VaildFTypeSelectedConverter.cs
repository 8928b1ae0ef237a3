/*
 * Maps a nullable formula type to the checked state of three filter buttons, chosen by the
 * converter parameter, and back again. Convert gives true for "all" when the value is null, and
 * for "1" or "2" when the value equals that number; e.g. value 2 with parameter "1" gives false.
 */
using System;
using System.Windows.Data;

namespace IxvoLia.View.jbjy
{
    public class VaildFTypeSelectedConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int? ftype = null;
            if (value != null)
                ftype = System.Convert.ToInt32(value);
            switch (parameter.ToString())
            {
                case "all":
                    return !ftype.HasValue;
                case "1":
                    return ftype == 1;
                case "2":
                    return ftype == 2;
                default:
                    // Any other parameter yields false, so such a button is never checked.
                    return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The checked "all" button returns null, meaning no type filter. Only a checked "1" or
            // "2" yields a type; an unchecked button writes nothing back.
            if (value == null)
                return null;
            // A null value passes null back, the same as checking "all".
            var selected = System.Convert.ToBoolean(value);
            if (!selected)
                return Binding.DoNothing;
            switch (parameter.ToString())
            {
                case "all":
                    return null;
                case "1":
                    if (selected)
                        return 1;
                    break;
                case "2":
                    if (selected)
                        return 2;
                    break;
                default:
                    break;
            }
            return null;
        }
    }
}
