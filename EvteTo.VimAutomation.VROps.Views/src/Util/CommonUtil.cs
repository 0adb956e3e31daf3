using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace EvteTo.VimAutomation.VROps.Views.Util
{
    /// <summary>
    /// Conversions shared by the views: arrays between view and schema types, and query values
    /// to strings.
    /// </summary>
    public static class CommonUtil
    {
        /// <summary>
        /// Converts each element; a null source gives null, not an empty array, so an absent list
        /// stays absent on the other side.
        /// </summary>
        public static TR[] ConvertArray<T, TR>(IEnumerable<T> source, Converter<T, TR> converter)
        {
            if (source == null)
            {
                return null;
            }
            return source.Select(x => converter(x)).ToArray();
        }

        /// <summary>
        /// Null gives null, so the query argument is left out. Booleans are written in lower case
        /// and numbers and dates in the invariant culture.
        /// </summary>
        public static String ConvertToString(Object obj)
        {
            if (obj == null)
            {
                return null;
            }
            if (obj is bool)
            {
                return (bool)obj ? "true" : "false";
            }
            if (obj is DateTime)
            {
                return ((DateTime)obj).ToString("o", CultureInfo.InvariantCulture);
            }
            var formattable = obj as IFormattable;
            if (formattable != null)
            {
                return formattable.ToString(null, CultureInfo.InvariantCulture);
            }
            return obj.ToString();
        }

        public static String[] ConvertArrayToString<T>(T[] obj)
        {
            return ConvertArray(obj, x => ConvertToString(x));
        }
    }
}
