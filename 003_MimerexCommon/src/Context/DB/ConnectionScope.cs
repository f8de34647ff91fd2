/*
 * Shares one SQL connection per thread: the first Open on a thread opens it from the Db connection
 * string and keeps that scope in a thread-static field, and later Opens return scopes rooted on it
 * that use its connection and transaction. Only the root's Dispose closes the connection and
 * empties the field.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;

namespace Mimerex.Context.DB
{
    internal class ConnectionScope : IConnectionScope
    {
        [ThreadStatic]
        private static ConnectionScope outermost;

        private readonly ConnectionScope root;
        private SqlConnection connection;
        private SqlTransaction transaction;

        private ConnectionScope(ConnectionScope root)
        {
            // Null marks the outermost scope, which is its own root.
            this.root = root ?? this;
        }

        public static ConnectionScope Open()
        {
            if (outermost != null)
                return new ConnectionScope(outermost);

            var scope = new ConnectionScope(null);
            scope.connection = new SqlConnection(ConfigurationManager.ConnectionStrings["Db"].ConnectionString);
            scope.connection.Open();
            outermost = scope;
            return scope;
        }

        /// <summary>
        /// Empties the slot without closing the connection; the root still closes it on Dispose but
        /// then leaves the slot alone.
        /// </summary>
        public static void Forget()
        {
            outermost = null;
        }

        public SqlConnection LegacyConnection => root.connection;

        public SqlTransaction LegacyTransaction => root.transaction;

        public void BeginTransaction()
        {
            root.transaction = root.connection.BeginTransaction();
        }

        public void CommitTransaction()
        {
            root.transaction?.Commit();
            root.transaction = null;
        }

        public void RollbackTransaction()
        {
            root.transaction?.Rollback();
            root.transaction = null;
        }

        public void Dispose()
        {
            // Nested scopes leave the shared connection open, and a second Dispose on the root
            // does nothing.
            if (root != this || connection == null)
                return;

            // Closing the connection rolls back a transaction that was left open.
            connection.Dispose();
            connection = null;
            transaction = null;
            if (outermost == this)
                outermost = null;
        }
    }
}
