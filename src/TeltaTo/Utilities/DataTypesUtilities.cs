/*
 * Extension methods read data-row values as string, int or bool; each goes through IsNull, so a
 * missing value gives "", 0, false or the caller's default, and anything else goes to ToString or
 * Convert.
 */
using System;

namespace TeltaTo.Utilities
{
    /// <summary>
    /// Null-safe conversions of database values; null and DBNull give the default.
    /// </summary>
    public static class DataTypesUtilities
    {
        public static string StringNZ(this object value)
        {
            return IsNull(value) ? "" : value.ToString();
        }

        public static int IntNZ(this object value)
        {
            return IntNZ(value, 0);
        }

        public static int IntNZ(this object value, int defaultValue)
        {
            // Only null and DBNull are caught; a value Convert.ToInt32 cannot read, such as "abc",
            // still throws.
            return IsNull(value) ? defaultValue : Convert.ToInt32(value);
        }

        public static bool BoolNZ(this object value)
        {
            return BoolNZ(value, false);
        }

        public static bool BoolNZ(this object value, bool defaultValue)
        {
            return IsNull(value) ? defaultValue : Convert.ToBoolean(value);
        }

        private static bool IsNull(object value)
        {
            return value == null || value == DBNull.Value;
        }
    }
}
