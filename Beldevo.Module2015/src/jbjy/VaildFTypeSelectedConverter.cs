/*
 * Maps a nullable integer category to a checked state for one of several radio-style buttons and
 * back. The converter parameter names the button: "all" matches no category (null), while "1" and
 * "2" match those values. In ConvertBack, only a checked button writes its value to the source.
 */
using System;
using System.Windows.Data;
namespace Beldevo.Module2015.jbjy
{
    public class VaildFTypeSelectedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int? category = null;
            if (value != null)
            {
                // System.Convert.ToInt32 accepts a boxed number or a numeric string. Any other
                // value throws here.
                category =System.Convert.ToInt32(value);
            }
            // The parameter must be set on the binding; calling ToString on a null parameter
            // throws.
            switch (parameter.ToString())
            {
                case "all":
                    return !category.HasValue;
                case "1":
                    return category == 1;
                case "2":
                    return category == 2;
            }

            // An unknown parameter leaves its button unchecked whatever the value is.
            return false;
        }

        /// <summary>
        /// Unknown parameters return null, which the source reads as "all". An unchecked button
        /// writes nothing back, so the filter of the newly checked one stays.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value==null)
            {
                return null;
            }
            bool v = System.Convert.ToBoolean(value);
            if (!v)
            {
                return Binding.DoNothing;
            }
            switch (parameter.ToString())
            {
                case "all":
                    if (v)
                    {
                        return null;
                    }
                    break;
                case "1":
                    if (v)
                    {
                        return 1;
                    }
                    break;
                case "2":
                    if (v)
                    {
                        return 2;
                    }
                    break;
            }
            return null;
        } 
    }
}
