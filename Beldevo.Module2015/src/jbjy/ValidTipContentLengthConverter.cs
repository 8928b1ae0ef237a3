/*
 * Turns a validation tip or a plain string into a length flag for bindings. The result is -1 when
 * the text is shorter than four characters, 1 when it has at least four, and 0 for null, for other
 * types, or for tips whose FType is not 2. For example, "abc" gives -1 and "abcd" gives 1.
 * ConvertBack throws, so only one-way bindings can use it.
 */
using System;
using System.Windows.Data;
using Beldevo.Model._2015;
using Beldevo.DataAccess;
using IxvoLia.Model;

namespace Beldevo.Module2015.jbjy
{
    /// <summary>
    /// 获取提示文字长度
    /// </summary>
    public class ValidTipContentLengthConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                if (value is ModelValidtip)
                {
                    ModelValidtip tip = value as ModelValidtip;
                    if (tip != null)
                    {
                        if (tip.FType == 2)//提示性
                        {
                            if (tip.TipContent.Length < 4)
                                return -1;
                            else
                                return 1;//长度符合要求
                        }
                    }
                }
                else if (value is String)
                {
                    if ((value.ToString()).Length < 4)
                        return -1;
                    else
                        return 1;//长度符合要求

                }
            }
            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
