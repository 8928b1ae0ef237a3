/*
 * One-way WPF converter that turns a ModelJTableDataState's ZXXCFMode into a label. With parameter
 * "text" it gives the current split mode; with "button" it gives the action that switches to the
 * other mode. A null value, a null parameter, a value of another type, an unknown parameter or a
 * mode other than the two listed all produce an empty string. ConvertBack throws, so bindings must
 * be one-way.
 */
using System;
using System.Windows.Data;
using Beldevo.Model._2015;
using IxvoLia.Model;
using Beldevo.Model.Enums;

namespace Beldevo.JTableLib.Converter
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
                string str = string.Empty;
                ModelJTableDataState dataState = value as ModelJTableDataState;
                // The parameter is matched by its exact, case-sensitive ToString text. For
                // example, "text" with AutoSplit gives "自动拆分", and "button" with AutoSplit gives
                // "转换手动拆分".
                switch (parameter.ToString())
                {
                    case "text":
                        // The enum members are cast to sbyte to compare them with the stored
                        // ZXXCFMode value.
                        switch (dataState.ZXXCFMode)
                        {
                            case (sbyte)ZxxcfMode.AutoSplit: //自动拆分
                                str = "自动拆分";
                                break;
                            case (sbyte)ZxxcfMode.ManualSplit: //手动拆分
                                str = "手动拆分";
                                break;
                        }
                        break;
                    case "button":
                        switch (dataState.ZXXCFMode)
                        {
                            case (sbyte)ZxxcfMode.AutoSplit: //自动拆分
                                str = "转换手动拆分";
                                break;
                            case (sbyte)ZxxcfMode.ManualSplit: //手动拆分
                                str = "转换自动拆分";
                                break;
                        }
                        break;
                }
                return str;
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any binding that writes back through this converter raises NotImplementedException.
            throw new NotImplementedException();
        }

        #endregion
    }
}
