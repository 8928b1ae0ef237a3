using System;
using System.Runtime.InteropServices;
using System.Security;

namespace IxvoLia.Unity
{
    /// <summary>
    /// Passwords held in SecureString: read out as text for the moment the SQL needs it, and the
    /// text overwritten afterwards, as the account code calls it.
    /// </summary>
    public static class SecureStringHelper
    {
        /// <summary>
        /// The plain text of a SecureString; null gives an empty string.
        /// </summary>
        public static string SecureStringToString(SecureString value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            IntPtr ptr = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                return Marshal.PtrToStringUni(ptr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }

        /// <summary>
        /// Overwrites the characters of a string built at run time (a password, or SQL that holds
        /// one) with '\0', so the text does not stay in memory. Not for literals: those are shared.
        /// </summary>
        public static void ResetStringMemory(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }
            MemoryMarshal.AsMemory(value.AsMemory()).Span.Fill('\0');
        }
    }
}
