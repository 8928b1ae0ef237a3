/*
 * A one-way WPF converter that turns a ModelJTableDataState's ZXXCFMode into display text. The
 * converter parameter picks either a status label or a button caption. A null value or parameter,
 * another value type, an unknown parameter or a mode other than 1 or 2 all give an empty string.
 */
using System;
using System.Windows.Data;
using IxvoLia.Model;

namespace IxvoLia.JTableLib.Converter
{
    public class DataStateZXXCFConverter : IValueConverter
    {
        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }

            if (parameter == null)
            {
                return string.Empty;
            }

            if (value is ModelJTableDataState)
            {
                string result = string.Empty;
                ModelJTableDataState dataState = value as ModelJTableDataState;
                // The parameter is matched by its case-sensitive ToString. "text" names the
                // current mode (mode 1 gives 自动拆分), while "button" names the switch to the other
                // mode (mode 1 gives 转换手动拆分).
                string param = parameter.ToString();
                switch (param)
                {
                    case "text":
                        switch (dataState.ZXXCFMode)
                        {
                            case 1:
                                result = "自动拆分";
                                break;
                            case 2:
                                result = "手动拆分";
                                break;
                            default:
                                break;
                        }
                        break;
                    case "button":
                        switch (dataState.ZXXCFMode)
                        {
                            case 1:
                                result = "转换手动拆分";
                                break;
                            case 2:
                                result = "转换自动拆分";
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
                return result;
            }
            return string.Empty;
        }

        /// <summary>
        /// Converting back always throws, so this converter fits only one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
