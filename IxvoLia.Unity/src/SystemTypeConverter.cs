using System;

namespace IxvoLia.Unity
{
    /// <summary>
    /// Converts a value read from the database to the type the caller asks for.
    /// </summary>
    public static class SystemTypeConverter
    {
        /// <summary>
        /// Null and DBNull give default(T); other values are changed to T (or to the type under a
        /// Nullable T).
        /// </summary>
        public static T ConvertTypeDefault<T>(this object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return default(T);
            }
            if (value is T)
            {
                return (T)value;
            }
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(value, type);
        }

        /// <summary>
        /// The empty value of a column of the given type: 0 (the type's default) for a value type,
        /// an empty string for a string, DBNull for anything else.
        /// </summary>
        public static object Converter(Type type)
        {
            if (type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }
            if (type == typeof(string))
            {
                return string.Empty;
            }
            return DBNull.Value;
        }

        /// <summary>
        /// The date and time as the databases take it in SQL text, e.g. 2015-09-01 08:30:00.
        /// </summary>
        public static string ToFormat(this DateTime value)
        {
            return value.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
