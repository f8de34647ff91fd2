/*
 * Whole-database upkeep (statistics update, index rebuild, purge of old received messages), each
 * run as one command on the current connection scope's connection and transaction. Every public
 * method hands its SQL to Execute.
 */
using System.Data.SqlClient;
using Mimerex.Context;

namespace Mimerex.API.Common
{
    public static class DbMaintenance
    {
        private const int ReceivedMessageKeptDays = 30;

        public static void UpdateStatistics()
        {
            Execute("EXEC sp_updatestats");
        }

        public static void RebuildIndexes()
        {
            // Concatenates one ALTER INDEX ALL ... REBUILD statement per table in sys.tables, with
            // schema and table names bracketed by QUOTENAME, and runs the result as a single
            // batch.
            Execute(@"DECLARE @sql nvarchar(max) = N''
SELECT @sql = @sql + N'ALTER INDEX ALL ON ' + QUOTENAME(SCHEMA_NAME(schema_id)) + N'.' + QUOTENAME(name) + N' REBUILD;' FROM sys.tables
EXEC sp_executesql @sql");
        }

        /// <summary>
        /// Deletes received messages that no app has taken within the kept days.
        /// </summary>
        public static void DeleteTemporaryData()
        {
            // With 30 kept days, a row whose Created is 31 days before the current UTC time is
            // deleted, so Created is compared as UTC.
            Execute("DELETE FROM ReceivedMessage WHERE Created < DATEADD(day, -@days, GETUTCDATE())", new SqlParameter("@days", ReceivedMessageKeptDays));
        }

        private static void Execute(string sql, params SqlParameter[] parameters)
        {
            using (var scope = MimerexContext.GetConnectionScope())
            using (var cmd = new SqlCommand(sql, scope.LegacyConnection, scope.LegacyTransaction))
            {
                // Maintenance of a large database runs past any fixed timeout.
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddRange(parameters);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
