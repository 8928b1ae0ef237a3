/*
 * Converts a numeric Selected flag into Chinese labels for WPF bindings and back, picking the
 * mapping from the converter parameter string. Under "state" the code 0 becomes 禁用 and 1 becomes
 * 在用. Under "text" the label names the action the toggle would take: 0 gives 启用 and 1 gives 禁用.
 * The converter holds no state. ConvertBack turns labels back into boxed int codes, so a binding
 * must pass the same parameter in both directions.
 */
using IxvoLia.Model.Account;
using GalaSoft.MvvmLight.Command;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Beldevo.Year_2018_Rep.Module.nfsjbgl
{
    /// <summary>
    /// 年份数据版本切换历史转换
    /// </summary>
    public class NFSJSelectedConverter : IValueConverter
    {
        /// <summary>
        /// The "state" parameter maps Selected to a status label and "text" maps it to the toggle
        /// button caption. Null or 0 counts as not selected; values other than 0 and 1 give null. A
        /// null parameter throws.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The match is exact and case-sensitive, so a parameter such as "State" goes to the
            // default branch and returns null.
            switch (parameter.ToString())
            {
                case "state":
                    {
                        if (value == null)
                        {
                            return "禁用";
                        }
                        else
                        {
                            // Convert.ToByte throws on values outside 0 to 255 and on non-numeric
                            // strings.
                            if (System.Convert.ToByte(value) == 0)
                            {
                                return "禁用";
                            }
                            else if (System.Convert.ToByte(value) == 1)
                            {
                                return "在用";
                            }
                        }
                        // A code from 2 to 255 reaches this break, so the final return gives null.
                        // For example, a value of 2 shows no label.
                        break;
                    }
                case "text":
                    {
                        if (value == null)
                        {
                            return "启用";
                        }
                        else
                        {
                            // Any value Convert.ToByte accepts works here. For example, a bool
                            // true converts to 1, so the caption reads 禁用.
                            if (System.Convert.ToByte(value) == 0)
                            {
                                return "启用";
                            }
                            else if (System.Convert.ToByte(value) == 1)
                            {
                                return "禁用";
                            }
                        }
                        break;
                    }
                default:
                    break;
            }
            // Reached for an unrecognised parameter or for a code that matched no branch.
            return null;
        }

        /// <summary>
        /// Inverse of Convert for the same parameter values. An unknown label returns null, and a
        /// null value gives the not-selected code.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (parameter.ToString())
            {
                case "state":
                    if (value == null)
                    {
                        return 0;
                    }
                    else
                    {
                        // Labels are compared as exact strings, so trailing whitespace or
                        // different wording falls through to null.
                        switch (value.ToString())
                        {
                            case "禁用":
                                {
                                    return 0;
                                }
                            case "在用":
                                {
                                    return 1;
                                }
                            default:
                                break;
                        }
                    }
                    // Ends the "state" case so an unmatched label reaches the shared null return.
                    break;
                case "text":
                    {
                        if (value == null)
                        {
                            return 1;
                        }
                        else
                        {
                            switch (value.ToString())
                            {
                                // Here 禁用 maps to 1, while under "state" the same label maps to 0.
                                // The parameter alone decides which code comes back.
                                case "禁用":
                                    {
                                        return 1;
                                    }
                                case "启用":
                                    {
                                        return 0;
                                    }
                                default:
                                    break;
                            }
                        }
                        break;
                    }
                default:
                    break;
            }
            // Returned for an unknown parameter or an unmatched label, leaving no code for the
            // binding source.
            return null;
        }
    }
}
