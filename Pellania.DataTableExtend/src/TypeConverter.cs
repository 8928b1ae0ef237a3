/*
 * Supplies the placeholder used for an empty field: zero, an empty string or DateTime.MinValue for
 * the listed types, a default instance for other value types, and null for other reference types.
 */
using System;

namespace Pellania.DataTableExtend
{
    public class TypeConverter
    {
        public static object Converter(Type type)
        {
            object result=null;
            switch (type.ToString())
            {
                case "System.Int64": result = 0; break;
                case "System.String": result = string.Empty; break;
                case "System.DateTime": result = DateTime.MinValue; break;
                case "System.Decimal": result = 0.0; break;
                case "System.Double": result = 0.0; break;
                case "System.Int32": result = 0; break;
                case "System.Int16": result = 0; break;
                case "System.Byte":
                case "System.SByte": result = 0; break;
                // E.g. a Boolean column gives false, written as 'False'; a null result becomes an
                // empty string through Convert.ToString.
                default:
                    if (type.IsValueType)
                        result = Activator.CreateInstance(type);
                    break;
            }
            return result;
        }
    }
}
