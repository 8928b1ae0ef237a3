/*
 * Converts between a list of selected type names and the checked state of one check box per name,
 * given as the converter parameter. Convert keeps the bound list in jtableTypes, and ConvertBack
 * edits that same list in place and returns it, so check boxes sharing one converter all work on
 * the last list passed to Convert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace Beldevo.Year_2017_Rep.View.jbjy
{
    /// <summary>
    /// 校验范围事件转换器 
    /// </summary>
    public class JBJYRangeConverter : System.Windows.Data.IValueConverter
    {
        public List<string> jtableTypes;
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return false;
            jtableTypes = value as List<string>;
            return jtableTypes.Contains(parameter.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return null;
            var selected = System.Convert.ToBoolean(value);
            if (jtableTypes == null)
            {
                jtableTypes = new List<string>();
            }
            // A name is added only once and removed only if present, so {a, b} with c checked
            // becomes {a, b, c}.
            if (selected && !jtableTypes.Contains(parameter.ToString()))
            {
                jtableTypes.Add(parameter.ToString());
            }
            if (!selected && jtableTypes.Contains(parameter.ToString()))
            {
                jtableTypes.Remove(parameter.ToString());
            }
            return jtableTypes;
        }
    }
}
