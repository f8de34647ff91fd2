/*
 * Text helpers: cutting a string to a maximum length and masking the password in a SQL Server
 * connection string.
 */
using System.Data.SqlClient;

namespace Mimerex.Global
{
    public static class StringLib
    {
        public static string Trunc(string text, int maxLength)
        {
            return text != null && text.Length > maxLength ? text.Substring(0, maxLength) : text;
        }

        public static string HidePasswordInConnectionString(this string connectionString)
        {
            // The builder throws on an unparseable string and writes the result back with its own
            // key names.
            var builder = new SqlConnectionStringBuilder(connectionString);
            if (!string.IsNullOrEmpty(builder.Password))
                builder.Password = "*****";
            return builder.ConnectionString;
        }
    }
}
