/*
 * Small ADO.NET helpers: mapping between null and DBNull, and single-value queries on a connection
 * and transaction the caller supplies.
 */
using System;
using System.Data.SqlClient;

namespace Mimerex.Global
{
    public static class Db
    {
        public static object DBNullToNull(object value)
        {
            // DBNull.Value is one shared instance, so a reference check finds it; anything else,
            // null included, comes back unchanged.
            return value == DBNull.Value ? null : value;
        }

        public static object ObjectOrDBNull(object value)
        {
            return value ?? DBNull.Value;
        }

        /// <summary>
        /// Refuses a database whose tDb.sDbVersion is not the version of this build (major.minor.build).
        /// </summary>
        public static void CheckDbVersion(SqlConnection conn, SqlTransaction trans = null)
        {
            string expected = typeof(Db).Assembly.GetName().Version.ToString(3);
            using (var cmd = new SqlCommand("SELECT sDbVersion FROM tDb", conn, trans))
            {
                // ExecuteScalar reads only the first row; no row gives null and a NULL column
                // gives DBNull, and both end as null and fail the check.
                var version = (string)DBNullToNull(cmd.ExecuteScalar());
                if (version != expected)
                    throw new InvalidOperationException(string.Format("The database version is {0}, this build expects {1}.", version ?? "not set", expected));
            }
        }

        /// <summary>
        /// The locale id of the database's collation.
        /// </summary>
        public static int GetDBLocaleId(SqlConnection conn, SqlTransaction trans)
        {
            // Both functions return sql_variant, hence the cast to nvarchar in the middle and to
            // int at the end for the unboxing below.
            using (var cmd = new SqlCommand("SELECT CAST(COLLATIONPROPERTY(CAST(DATABASEPROPERTYEX(DB_NAME(), 'Collation') AS nvarchar(128)), 'LCID') AS int)", conn, trans))
            {
                return (int)cmd.ExecuteScalar();
            }
        }

        public static string GetSwLibWebServiceUrl(SqlConnection conn, SqlTransaction trans)
        {
            using (var cmd = new SqlCommand("SELECT sPropertyValue FROM tProperty WHERE sProperty = @name", conn, trans))
            {
                cmd.Parameters.AddWithValue("@name", "SwLib.WebServiceUrl");
                return (string)DBNullToNull(cmd.ExecuteScalar());
            }
        }
    }
}
