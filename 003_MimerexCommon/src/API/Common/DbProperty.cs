/*
 * Each property passes its own name to Get or Set through CallerMemberName. For example,
 * ServiceDesk_UserCount reads the row whose sProperty is 'ServiceDesk.UserCount' from
 * iPropertyValue. Every read and write runs on the current connection scope and its transaction.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using Mimerex.Context;
using Mimerex.Global;

namespace Mimerex.API.Common
{
    /// <summary>
    /// Settings stored in tProperty. A member's property name is its own name with '_' read as
    /// '.', and its value column follows its type. A missing row reads as the type's default.
    /// </summary>
    public static class DbProperty
    {
        public static bool ServiceDesk_UserCount_ForceUpdate { get => Get<bool>(); set => Set(value); }
        public static DateTime ServiceDesk_UserCount_LastUpdate { get => Get<DateTime>(); set => Set(value); }
        public static string DefaultTimeZone => Get<string>();
        public static bool Settings_Check_SendWarning => Get<bool>();
        public static bool WebApp_ShowWarningForAdmins { set => Set(value); }
        public static int ServiceDesk_UserCount => Get<int>();
        public static int ServiceDesk_SolverCount => Get<int>();
        public static DateTime LicenceExpirationLastSend { get => Get<DateTime>(); set => Set(value); }
        public static DateTime? DbOptimization_LastRequestCreated { get => Get<DateTime?>(); set => Set(value); }
        public static DateTime? DbOptimization_LastRequestFinished { get => Get<DateTime?>(); set => Set(value); }
        public static string DbOptimization_LastErrorMessage { set => Set(value); }
        public static int MailSendIntervalSeconds => Get<int>();
        public static bool SD_LoadingMessages_EwsEnableDelegatedPermissions => Get<bool>();
        public static bool WA_PeriodicAlerts_ManagedOnlyByProvider => Get<bool>();

        /// <summary>
        /// Internal callers may pass a name explicitly. Every '_' in it becomes '.', so a stored
        /// name that really contains an underscore cannot be reached.
        /// </summary>
        internal static T Get<T>([CallerMemberName] string name = null)
        {
            using (var scope = MimerexContext.GetConnectionScope())
            using (var cmd = new SqlCommand("SELECT " + Column(typeof(T)) + " FROM tProperty WHERE sProperty = @name", scope.LegacyConnection, scope.LegacyTransaction))
            {
                cmd.Parameters.AddWithValue("@name", name.Replace('_', '.'));
                object value = Db.DBNullToNull(cmd.ExecuteScalar());
                // With no row, ExecuteScalar returns null and default(T) comes back: false, 0,
                // DateTime.MinValue, or null for string and DateTime?. Otherwise the value is
                // unboxed to T, which works when its CLR type is T, or DateTime for DateTime?.
                return value == null ? default(T) : (T)value;
            }
        }

        /// <summary>
        /// Updates first and inserts only when no row matched, so the first write of a property
        /// creates its row.
        /// </summary>
        private static void Set<T>(T value, [CallerMemberName] string name = null)
        {
            string column = Column(typeof(T));
            using (var scope = MimerexContext.GetConnectionScope())
            using (var cmd = new SqlCommand("UPDATE tProperty SET " + column + " = @value WHERE sProperty = @name\r\n"
                + "IF @@ROWCOUNT = 0 INSERT INTO tProperty (sProperty, " + column + ") VALUES (@name, @value)", scope.LegacyConnection, scope.LegacyTransaction))
            {
                cmd.Parameters.AddWithValue("@name", name.Replace('_', '.'));
                cmd.Parameters.AddWithValue("@value", Db.ObjectOrDBNull(value));
                cmd.ExecuteNonQuery();
            }
        }

        private static string Column(Type type)
        {
            // DateTime? maps to the DateTime column. Any type other than bool, int and DateTime,
            // including string, falls to sPropertyValue.
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(bool))
                return "bPropertyValue";
            if (type == typeof(int))
                return "iPropertyValue";
            if (type == typeof(DateTime))
                return "dPropertyValue";
            return "sPropertyValue";
        }
    }
}
