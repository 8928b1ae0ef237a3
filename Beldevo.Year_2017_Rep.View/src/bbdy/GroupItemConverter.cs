/*
 * Acts as a WPF converter that maps a grouped collection view to a single "all selected" flag and
 * writes that flag back to every item in the group. Only groups whose items are PrintItem of
 * ModelZBInfo, ModelGLBInfo or ModelFXBInfo are inspected or changed. The first item decides which
 * of these types the whole group is handled as. The multi-value form forwards to the single-value
 * methods, using the second bound value as the group.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using IxvoLia.Model;
using System.Globalization;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    /// <summary>
    /// GroupItem转换器
    /// </summary>
    public class GroupItemConverter : DependencyObject, IValueConverter, IMultiValueConverter
    {
        #region IValueConverter 成员

        /// <summary>
        /// Convert
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, non-group input and empty groups all yield false, so a header checkbox starts
            // unchecked when there is nothing to select.
            if (value == null)
                return false;
            if (value is CollectionViewGroup)
            {
                var vcGroup = value as CollectionViewGroup;
                if (vcGroup.ItemCount > 0 && vcGroup.Items != null)
                {
                    var list = vcGroup.Items;
                    // Starts at true and turns false at the first unselected item. Example: items
                    // selected, selected, not selected gives false after three checks. A group
                    // whose first item is none of the three PrintItem types is never scanned, so
                    // it stays true.
                    bool isacc = true;
                    // The type of item 0 picks the branch, and every later item is cast to that
                    // same type.
                    if (list[0] is PrintItem<ModelZBInfo>)
                    {
                        var zblist = list.ToList();
                        for (int i = 0; i < list.Count; i++)
                        {
                            var zbitem = list[i] as PrintItem<ModelZBInfo>;
                            if (!zbitem.IsSelected)
                            {
                                isacc = false;
                                break;
                            }
                        }
                    }
                    else if (list[0] is PrintItem<ModelGLBInfo>)
                    {
                        var zblist = list.ToList();
                        for (int i = 0; i < list.Count; i++)
                        {
                            var zbitem = list[i] as PrintItem<ModelGLBInfo>;
                            if (!zbitem.IsSelected)
                            {
                                isacc = false;
                                break;
                            }
                        }
                    }
                    else if (list[0] is PrintItem<ModelFXBInfo>)
                    {
                        var zblist = list.ToList();
                        for (int i = 0; i < list.Count; i++)
                        {
                            var zbitem = list[i] as PrintItem<ModelFXBInfo>;
                            if (!zbitem.IsSelected)
                            {
                                isacc = false;
                                break;
                            }
                        }
                    }
                    return isacc;
                }
            }
            return false;
        }

        /// <summary>
        /// ConvertBack
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns the group itself rather than a flag, since the real effect here is the
            // change to the items' IsSelected values.
            if (value == null || parameter == null)
                return parameter;
            // Convert.ToBoolean also accepts values such as the strings "True" and "False", not
            // only boxed bools.
            bool IsSelect = System.Convert.ToBoolean(value);

            if (parameter is CollectionViewGroup)
            {
                var vcGroup = parameter as CollectionViewGroup;
                if (vcGroup.ItemCount > 0 && vcGroup.Items != null)
                {
                    var list = vcGroup.Items;
                    // Every item in the group gets the same IsSelected value. Checking the group
                    // header therefore selects all of its rows, and unchecking clears them all.
                    if (list[0] is PrintItem<ModelZBInfo>)
                    {
                        var zblist = list.ToList();
                        for (int i = 0; i < list.Count; i++)
                        {
                            var zbitem = list[i] as PrintItem<ModelZBInfo>;
                            zbitem.IsSelected = IsSelect;
                        }
                    }
                    else if (list[0] is PrintItem<ModelGLBInfo>)
                    {
                        var zblist = list.ToList();
                        for (int i = 0; i < list.Count; i++)
                        {
                            var zbitem = list[i] as PrintItem<ModelGLBInfo>;
                            zbitem.IsSelected = IsSelect;
                        }
                    }
                    else if (list[0] is PrintItem<ModelFXBInfo>)
                    {
                        var zblist = list.ToList();
                        for (int i = 0; i < list.Count; i++)
                        {
                            var zbitem = list[i] as PrintItem<ModelFXBInfo>;
                            zbitem.IsSelected = IsSelect;
                        }
                    }
                }
            }
            return parameter;
        }

        #endregion

        #region IMultiValueConverter

        /// <summary>
        /// Convert
        /// </summary>
        /// <param name="values"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[1] serves as both the value and the parameter, so the single-value Convert
            // checks the group it was handed. values[0] and the binding's own parameter are not
            // used.
            return Convert(values[1], targetType, values[1], culture);
        }

        /// <summary>
        /// ConvertBack
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Wraps the single-value result in a one-element array and uses the binding's
            // converter parameter as the group. Only targetTypes[0] is read.
            return new object[] { ConvertBack(value, targetTypes[0], parameter, culture) };
        }
        #endregion
    }
}
