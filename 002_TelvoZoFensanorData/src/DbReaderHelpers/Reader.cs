/*
 * Typed, null-tolerant reads of one named column from a data record. Each public method finds the
 * column's ordinal by name and checks that ordinal for DBNull. It then returns either the fallback
 * value or the result of one typed IDataRecord getter. The internal helpers do the casts from
 * object to IDataRecord and string, so every public method follows the same three steps of ordinal
 * lookup, null test and read.
 */
using System;
using System.Collections.Concurrent;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Data;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace DbReaderHelpers
{
    /// <summary>
    /// Because the public methods extend object rather than IDataRecord, they appear on every value
    /// in this assembly. A receiver that is not an IDataRecord fails only at the cast inside a
    /// helper, with InvalidCastException.
    /// </summary>
    internal static class DataRecordExtensions
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method, so it keeps its own stack frame, as
        /// does every method in the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetBoolOrDefault(this object record, object columnName, bool defaultValue = false)
        {
            var ordinal = GetColumnOrdinal(record, columnName);

            // Only a DBNull value turns into the fallback; a column name that GetOrdinal cannot
            // resolve throws instead of returning defaultValue.
            if (IsColumnNull(record, ordinal))
                return defaultValue;

            return ReadBool(record, ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetDateTimeOrMin(this object record, object columnName)
        {
            var ordinal = GetColumnOrdinal(record, columnName);

            // DateTime.MinValue serves as the "no value" marker, so a stored MinValue cannot be
            // told apart from NULL.
            if (IsColumnNull(record, ordinal))
                return DateTime.MinValue;

            return ReadDateTime(record, ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetDateTimeOrDefault(this object record, object columnName, DateTime defaultValue)
        {
            var ordinal = GetColumnOrdinal(record, columnName);

            if (IsColumnNull(record, ordinal))
                return defaultValue;

            return ReadDateTime(record, ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal GetDecimalOrMin(this object record, object columnName)
        {
            var ordinal = GetColumnOrdinal(record, columnName);

            // decimal.MinValue is the NULL marker here, in the same way as GetDateTimeOrMin.
            if (IsColumnNull(record, ordinal))
                return decimal.MinValue;

            return ReadDecimal(record, ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal GetDecimalOrDefault(this object record, object columnName, decimal defaultValue)
        {
            var ordinal = GetColumnOrdinal(record, columnName);

            if (IsColumnNull(record, ordinal))
                return defaultValue;

            return ReadDecimal(record, ordinal);
        }

        /// <summary>
        /// Despite the name, a caller-supplied defaultValue replaces NaN; NaN is only the default
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetDoubleOrNaN(this object record, object columnName, double defaultValue = double.NaN)
        {
            var ordinal = GetColumnOrdinal(record, columnName);

            if (IsColumnNull(record, ordinal))
                return defaultValue;

            return ReadDouble(record, ordinal);
        }

        /// <summary>
        /// The default of -1 marks NULL unless the caller passes another value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetIntOrDefault(this object record, object columnName, int defaultValue = -1)
        {
            var ordinal = GetColumnOrdinal(record, columnName);

            if (IsColumnNull(record, ordinal))
                return defaultValue;

            return ReadInt(record, ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetStringOrEmpty(this object record, object columnName)
        {
            var ordinal = GetColumnOrdinal(record, columnName);

            if (IsColumnNull(record, ordinal))
                return string.Empty;

            // ReadString is typed as object, so the result is cast back to string here.
            return (string)ReadString(record, ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetStringOrDefault(this object record, object columnName, object defaultValue = null)
        {
            var ordinal = GetColumnOrdinal(record, columnName);

            // defaultValue is cast only when the column is NULL, so a non-string default throws
            // InvalidCastException only then; a null default passes through as null.
            if (IsColumnNull(record, ordinal))
                return (string)defaultValue;

            return (string)ReadString(record, ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint GetUIntOrDefault(this object record, object columnName, uint defaultValue = default(uint))
        {
            var ordinal = GetColumnOrdinal(record, columnName);

            if (IsColumnNull(record, ordinal))
                return defaultValue;

            // This reuses the Int32 read. In an unchecked context a stored -1 comes back as
            // 4294967295, and no negative value raises an error.
            return (uint)ReadInt(record, ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetColumnOrdinal(object record, object columnName)
        {
            // The column name must be a string; any other type throws InvalidCastException before
            // the lookup runs.
            return ((IDataRecord)record).GetOrdinal((string)columnName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsColumnNull(object record, int ordinal)
        {
            return ((IDataRecord)record).IsDBNull(ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadBool(object record, int ordinal)
        {
            return ((IDataRecord)record).GetBoolean(ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime ReadDateTime(object record, int ordinal)
        {
            return ((IDataRecord)record).GetDateTime(ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ReadDecimal(object record, int ordinal)
        {
            return ((IDataRecord)record).GetDecimal(ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ReadDouble(object record, int ordinal)
        {
            return ((IDataRecord)record).GetDouble(ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadInt(object record, int ordinal)
        {
            // GetInt32 backs both GetIntOrDefault and GetUIntOrDefault.
            return ((IDataRecord)record).GetInt32(ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadString(object record, int ordinal)
        {
            // This returns object even though GetString yields a string, so each caller must cast
            // the result.
            return ((IDataRecord)record).GetString(ordinal);
        }
    }
}
