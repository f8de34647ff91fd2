using System;
using System.Globalization;

namespace Mimerex.API.SD.Model
{
    public class ColumnValue
    {
        public string ColumnName { get; set; }
        public object Value { get; set; }
    }

    public static class ColumnValueExtensions
    {
        /// <summary>
        /// Reads a value stored as text as the SQL type of its column (tColumn.Type). An empty
        /// value is null; types without a rule stay text.
        /// </summary>
        public static object ParseColumnValue(this string columnType, string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;

            switch ((columnType ?? "").ToLowerInvariant())
            {
                case "int":
                    return int.Parse(value, CultureInfo.InvariantCulture);
                case "bit":
                    return value == "1" || bool.Parse(value);
                case "date":
                case "datetime":
                    return DateTime.Parse(value, CultureInfo.InvariantCulture);
                case "decimal":
                case "money":
                case "float":
                    return decimal.Parse(value, CultureInfo.InvariantCulture);
                default:
                    return value;
            }
        }
    }
}
