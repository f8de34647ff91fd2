/*
 * Disposable handle to a SQL connection and its current transaction, with calls to begin, commit
 * or roll it back.
 */
using System;
using System.Data.SqlClient;

namespace Mimerex.Context.DB
{
    public interface IConnectionScope : IDisposable
    {
        SqlConnection LegacyConnection { get; }
        SqlTransaction LegacyTransaction { get; }
        void BeginTransaction();
        void CommitTransaction();
        void RollbackTransaction();
    }
}
