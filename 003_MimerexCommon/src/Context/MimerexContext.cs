using Mimerex.Context.DB;

namespace Mimerex.Context
{
    public static class MimerexContext
    {
        /// <summary>
        /// Opens a scope on the thread's connection. The outermost scope opens it; scopes opened
        /// inside it on the same thread share its connection and transaction.
        /// </summary>
        public static IConnectionScope GetConnectionScope()
        {
            return ConnectionScope.Open();
        }

        public static class DbContextProvider
        {
            /// <summary>
            /// Gives the calling thread a fresh context: a pooled thread may still hold the
            /// context of the work it ran before.
            /// </summary>
            public static void StartNewContextAfterFork()
            {
                ConnectionScope.Forget();
            }
        }
    }
}
