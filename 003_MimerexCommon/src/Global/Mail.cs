/*
 * Builds a System.Net.Mail SmtpClient from the first row of tSmtp, read through the thread's
 * connection scope so that it joins any transaction open there.
 */
using System.Data.SqlClient;
using System.Net.Mail;
using Mimerex.Context;

namespace Mimerex.Global
{
    public static class Mail
    {
        /// <summary>
        /// The SMTP server stored in tSmtp, or null when none is set.
        /// </summary>
        public static SmtpClient GetSmtpClient()
        {
            using (var scope = MimerexContext.GetConnectionScope())
            using (var cmd = new SqlCommand("SELECT TOP 1 sSmtpServer, iSmtpPort, bSmtpSsl, bSmtpDefaultCredentials FROM tSmtp", scope.LegacyConnection, scope.LegacyTransaction))
            using (var reader = cmd.ExecuteReader())
            {
                if (!reader.Read() || string.IsNullOrWhiteSpace(reader["sSmtpServer"] as string))
                    return null;

                // A NULL port gives 25 and NULL flags give false; e.g. a row with a server name,
                // NULL port and bSmtpSsl 1 gives port 25 with SSL on.
                return new SmtpClient((string)reader["sSmtpServer"], reader["iSmtpPort"] as int? ?? 25)
                {
                    EnableSsl = reader["bSmtpSsl"] as bool? ?? false,
                    UseDefaultCredentials = reader["bSmtpDefaultCredentials"] as bool? ?? false
                };
            }
        }
    }
}
