/*
 * Converts between a stored Int16 code and its text form, showing zero as blank. Convert turns
 * null, or a value whose text is "0", into an empty string. ConvertBack turns null, empty text or
 * "0" back into Int16 zero and parses anything else.
 */
using System;
using System.Windows.Data;
namespace IxvoLia.View.jblr
{
    public class LXGXDMXXLBDMZeroConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (value.ToString()=="0")
            {
                return string.Empty;
            }
            else
            {
                return value.ToString();
            }
            
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value==null)
            {
                return (Int16)0;
            }
            else
            {
                if (string.IsNullOrEmpty(value.ToString()))
                {
                    return (Int16)0;
                }else
	        {
	        if (value.ToString()=="0")
	        {
	        return (Int16)0;
	        
	        }
	        else
	        {
	        	// Other text is parsed as Int16, so "12" gives 12, while non-numeric text or
	        	// values outside -32768 to 32767 throw.
	        	return Int16.Parse(value.ToString());
	        }
	        }
            }
           
        }
    }
}
