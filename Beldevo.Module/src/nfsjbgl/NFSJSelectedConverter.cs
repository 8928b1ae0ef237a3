/*
 * Maps a numeric 0/1 state to Chinese labels in two modes chosen by the converter parameter. In
 * "state" mode, null or 0 shows 禁用 and 1 shows 在用, naming the current status. In "text" mode, null
 * or 0 shows 启用 and 1 shows 禁用, naming the action that would flip the status. ConvertBack maps
 * each label back to its number, and every other case returns null.
 */
using System;
using System.Windows.Data;

namespace Beldevo.Module.nfsjbgl
{
    public class NFSJSelectedConverter : IValueConverter
    {


        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter must be non-null; ToString is called on it directly.
            switch (parameter.ToString())
            {
                case "state":
                     if (value == null)
                     {
                         return "禁用";
                     }
                        else if(System.Convert.ToByte(value) == 0)
                     {
                         return "禁用";
                     }
                     else if (System.Convert.ToByte(value) == 1)
                     {
                         return "在用";
                     }
                     break;
                     // In this mode the label is inverted: an item at 0 offers 启用, and an item at
                     // 1 offers 禁用.
                     case "text":
                    if (value == null)
                     {
                         return "启用";
                     }
                     else if (System.Convert.ToByte(value) == 0)
                     {
                         return "启用";
                     }
                     else if (System.Convert.ToByte(value) == 1)
                     {
                         return "禁用";
                     }
                     break;
                default:
                     break;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter must be non-null here as well.
            switch (parameter.ToString())
            {
                case "state":
                     if (value == null)
                     {
                         // A null value maps back to 0, matching how Convert shows null as 禁用.
                         return 0;
                     }
                     else
                     {
                         switch (value.ToString())
                         {
                             case "禁用":
                                 return 0;
                             case "在用":
                                 return 1;
                         }
                     }
                     break;
                     case "text":
                    if (value == null)
                     {
                         // In text mode, a null value maps back to 1. The label 禁用 means the
                         // current state is 1, so 1 converts to 禁用 and back to 1.
                         return 1;
                     }
                     else
                     {
                         switch (value.ToString())
                         {
                             case "禁用":
                                 return 1;
                             case "启用":
                                 return 0;
                         }
                     }
                     break;
                default:
                    break;
            }

            return null;
        }

    }
}
