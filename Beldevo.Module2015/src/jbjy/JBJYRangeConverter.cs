/*
 * A WPF value converter that binds a list of table-type names to a group of checkboxes, where each
 * checkbox's ConverterParameter is one name. Convert reports whether the list holds that name and
 * keeps the list in a field; ConvertBack adds or removes the name in that same list and returns
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace Beldevo.Module2015.jbjy
{
    /// <summary> 表格类型 复选框 转化
    /// </summary>
    public class JBJYRangeConverter : IValueConverter
    {
        /// <summary>
        /// Shared between Convert and ConvertBack, so ConvertBack edits the list that Convert last
        /// received rather than a copy.
        /// </summary>
        public List<string> jtableTypes;
        
        /// <summary>
        /// 后台数据列表 选中返回 对应 checkbox true
        ///                            没选中返回 对应 checkbox false  
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return false;
            jtableTypes = value as List<string>;

            // The parameter must be non-null; the lookup uses its string form.
            return jtableTypes.Contains(parameter.ToString());
        }

       
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null checkbox state returns null, and the list is left unchanged.
            if (value == null)
                return null;
            //momo为checkbox的选中状态，外部定义为list集合
            bool momo = System.Convert.ToBoolean(value);
            if (jtableTypes == null)
            {
                // Used when ConvertBack runs before Convert has seen a list, so the first checked
                // box starts a fresh list.
                jtableTypes = new List<string>();
            }
            //判断当前checkbox  true？
            if (momo && !jtableTypes.Contains(parameter.ToString()))
            {
                //向list集合添加当前的checkbox 类型表名称
                jtableTypes.Add(parameter.ToString());
            }
            //判断当前的checkbox false？
            if (!momo && jtableTypes.Contains(parameter.ToString()))
            {
                //从list集合移除当前checkbox 类型表名称
                jtableTypes.Remove(parameter.ToString());
            }
            // Example: list {"j1","j3"}, parameter "j2", checked, gives {"j1","j3","j2"};
            // unchecking "j3" then gives {"j1","j2"}; rechecking "j1" adds nothing.
            return jtableTypes;
        }
    }
}
