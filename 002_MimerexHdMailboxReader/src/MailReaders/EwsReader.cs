/*
 * Reads one mailbox section's inbox over Exchange Web Services and hands each message to the
 * background worker. ReadMails is the entry point: it logs in (basic or OAuth), then resolves the
 * optional move-to folder, then searches and processes mails, so Client and MoveToFolderInfo are
 * set before anything uses them. The login kind chosen decides which inbox is searched. After the
 * worker handles a mail, UpdateProcessedMail marks it read, moves it and deletes it as the section
 * settings ask. Delegated OAuth tokens are read from and written back to the HdSectionEwsTokens
 * table and refreshed through the token endpoint when near expiry.
 */
#nullable enable

using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using Mimerex.API.Common;
using Mimerex.API.Common.Model.Database;
using Mimerex.Context.DB;
using Mimerex.Global;
using Mimerex.Hd.MailboxReader.Exceptions;
using Rebex.Mime.Headers;
using Rebex.Net;
using Rebex.Smtp;
using Mimerex.Context;
using Mimerex.Hd.MailboxReader.Utils;
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using Rebex.Mail;
using Rebex.Security.Certificates;
using EventLog = Mimerex.Hd.MailboxReader.Utils.EventLog;
using MailMessage = Rebex.Mail.MailMessage;

namespace Mimerex.Hd.MailboxReader.MailReaders
{
    /// <summary>
    /// Holds one connection per instance; Dispose disconnects whichever client a login method
    /// created.
    /// </summary>
    class EwsReader : IMailReader, IDisposable
    {
        readonly tHdSection SectionInfo;
        /// <summary>
        /// Set only by FindTargetFolder; stays null when the section names no target folder, which
        /// turns moving off.
        /// </summary>
        EwsFolderInfo? MoveToFolderInfo;
        /// <summary>
        /// Created by LoginWithBasicAuth or LoginWithOAuth; the null-forgiving uses elsewhere rely
        /// on Login having run first.
        /// </summary>
        Ews? Client;

        public EwsReader(tHdSection sectionInfo)
        {
            SectionInfo = sectionInfo;
        }

        LoginType Login()
        {
            // A stored password takes precedence, so a section with both a password and a client
            // secret always uses basic authentication.
            if (!String.IsNullOrEmpty(SectionInfo.sHdSectionMailboxPassword))
            {
                return LoginWithBasicAuth();
            }
            else if (!String.IsNullOrEmpty(SectionInfo.EwsClientSecret))
            {
                return LoginWithOAuth();
            }

            throw new Exception("Missing client secret or mailbox password.");
        }

        public void ReadMails(MailboxReaderBackgroundWorker backgroundWorker)
        {
            TraceLogger.AddLine("Checking new mails using EWS.");

            if (!Mimerex.Hd.MailboxReader.Properties.Settings.Default.DoCertificateValidation)
            {
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CertificateValidation);
            }

            var loginType = Login();

            // Runs after login because it needs the connected client, and before reading so a
            // missing folder fails the whole pass before any mail is touched.
            FindTargetFolder();

            ReadMailsFromExchange(backgroundWorker, loginType);
        }

        void ReadMailsFromExchange(MailboxReaderBackgroundWorker backgroundWorker, LoginType loginType)
        {
            foreach (var emailInfo in GetMails(loginType))
            {
                // FailedMails counts failed attempts per item id across passes. First failure
                // stores 1; next pass sees 1, bumps it to 2 and retries; if that fails too it
                // reaches 3. Any count above 1 is skipped, so a mail is tried at most twice.
                if (backgroundWorker.FailedMails.ContainsKey(emailInfo.Id.Value) == true)
                {
                    if (backgroundWorker.FailedMails[emailInfo.Id.Value] > 1)
                    {
                        continue;
                    }

                    backgroundWorker.FailedMails[emailInfo.Id.Value]++;
                }

                // Cancellation is checked per mail, after the failed-mail bookkeeping, so
                // processing stops between messages rather than mid-message.
                if (backgroundWorker.CancellationPending == true)
                {
                    return;
                }

                try
                {
                    MailMessage emailObj = Client!.GetMailMessage(emailInfo.Id);

                    MyMailMessage newMessage;

                    try
                    {
                        newMessage = new MyMailMessage(emailObj);
                    }
                    catch (MissingSenderException)
                    {
                        TraceLogger.AddLine(String.Format("Skipping e-mail {0} because it doesn’t have a sender address.", emailObj.Subject), EventLogEntryType.Warning);
                        // A sender-less mail still gets the mark, move and remove steps the
                        // section configures, the same as a processed mail.
                        UpdateProcessedMail(emailInfo.Id);
                        continue;
                    }

                    // Without any To recipient the mailbox login is added, so the worker always
                    // receives at least one recipient.
                    if (newMessage.To.Any() == false)
                    {
                        newMessage.To.Add(SectionInfo.sHdSectionMailboxLogin!);
                    }

                    // The worker gets this reader and the EWS id wrapped in a MailIdentifier,
                    // which is the form the public UpdateProcessedMail accepts.
                    newMessage = backgroundWorker.ProcessMessage(SectionInfo, this, newMessage, new MailIdentifier
                    {
                        EwsId = emailInfo.Id
                    });
                }
                catch (Exception ex)
                {
                    // The exception is enriched with section data, the connection string with its
                    // password hidden, and the mode, then logged; the loop goes on to the next
                    // mail.
                    Helpers.FetchSectionInfoIntoException(SectionInfo, ex);
                    ex.Data.Add("Connection String", System.Configuration.ConfigurationManager.ConnectionStrings["Db"].ConnectionString.HidePasswordInConnectionString());
                    ex.Data.Add("Mode", "EWS");
                    TraceLogger.AddLine(ex, EventLogEntryType.Error);

                    if (backgroundWorker.FailedMails.ContainsKey(emailInfo.Id.Value) == false)
                    {
                        backgroundWorker.FailedMails.Add(emailInfo.Id.Value, 1);
                    }
                    else
                    {
                        backgroundWorker.FailedMails[emailInfo.Id.Value]++;
                    }
                }
            }
        }

        EwsItemCollection GetMails(LoginType loginType)
        {
            // With the unread-only flag the search matches unread items; otherwise read-or-unread
            // matches every item in the inbox.
            var searchParameter = SectionInfo.bHdSectionMessageReadOnlyUnread == true ? EwsSearchParameter.IsRead(false) : EwsSearchParameter.Or(EwsSearchParameter.IsRead(false), EwsSearchParameter.IsRead(true));

            EwsItemCollection list;
            // The delegated token acts as the user, so the inbox is addressed explicitly by the
            // mailbox login.
            if (loginType == LoginType.OAuthDelegated)
            {
                list = Client!.SearchItems(new EwsFolderId(EwsSpecialFolder.Inbox, SectionInfo.sHdSectionMailboxLogin), EwsItemFields.Metadata, searchParameter);
            }
            else if (loginType == LoginType.Basic)
            {
                // For a login of the form A\B where B contains '@', B names the inbox; otherwise
                // the bare address from the section e-mail is used.
                var claims = ParseLogin(SectionInfo.sHdSectionMailboxLogin!);
                var mailbox = claims.Mailbox;
                if (String.IsNullOrEmpty(mailbox))
                {
                    mailbox = GetOnlyMailAddress(SectionInfo.sHdSectionEmail);
                }
                TraceLogger.AddLine("Getting emails from mailbox \"" + mailbox + "\".", System.Diagnostics.EventLogEntryType.Information);
                list = Client!.SearchItems(new EwsFolderId(EwsSpecialFolder.Inbox, mailbox), EwsItemFields.Metadata, searchParameter);
            }
            else
            {
                // LoginType.OAuthDaemon
                list = Client!.SearchItems(EwsFolderId.Inbox, EwsItemFields.Metadata, searchParameter);
            }

            // The count covers every match of the search, which includes read items when
            // unread-only is off.
            TraceLogger.AddLine(String.Format("Found {0} new messages in mailbox \"{1}\".", list.Count, SectionInfo.sHdSectionMailboxLogin));

            return list;
        }

        /// <summary>
        /// Strips a display-name form down to the bare address; any parse failure, including null
        /// input, returns the input unchanged.
        /// </summary>
        string GetOnlyMailAddress(string? inputMail)
        {
            try
            {
                MailAddress mailAddress = new MailAddress(inputMail);
                return mailAddress.Address;
            }
            catch (Exception)
            {
                return inputMail!;
            }
        }

        public void UpdateProcessedMail(MailIdentifier messageId)
        {
            UpdateProcessedMail(messageId.EwsId);
        }

        void UpdateProcessedMail(EwsItemId messageId)
        {
            // Order matters: marking uses the original id, moving returns a new id, and deletion
            // must use that new id.
            if (SectionInfo.bHdSectionMessageMarkRead)
            {
                MarkAsRead(messageId);
            }

            if (MoveToFolderInfo != null)
            {
                // A moved item has a new id, which the removal below needs.
                messageId = MoveToFolder(MoveToFolderInfo.Id, messageId);
            }

            if (SectionInfo.bHdSectionMessageRemove)
            {
                // Deletion moves the item to Deleted Items rather than removing it permanently.
                Remove(messageId);
            }
        }

        void FindTargetFolder()
        {
            if (!string.IsNullOrEmpty(SectionInfo.sHdSectionMessageFolder))
            {
                // Only direct children of the root are listed, so a nested folder is never found;
                // names must match exactly and the first match wins.
                var folders = Client!.GetFolderList(EwsFolderId.Root, EwsTraversalScope.ShallowTraversal);
                MoveToFolderInfo = folders.Where(f => f.Name == SectionInfo.sHdSectionMessageFolder).FirstOrDefault();
                if (MoveToFolderInfo == null)
                {
                    throw new Exception(string.Format("Folder '{0}' not found", SectionInfo.sHdSectionMessageFolder));
                }
            }
        }

        void Remove(EwsItemId id)
        {
            Client!.DeleteItem(id, EwsDeleteMode.MoveToDeletedItems);
        }

        EwsItemId MoveToFolder(EwsFolderId folderId, EwsItemId itemId)
        {
            return Client!.MoveItem(itemId, folderId);
        }

        void MarkAsRead(EwsItemId messageId)
        {
            EwsMessageMetadata fields = new EwsMessageMetadata()
            {
                IsRead = true,
            };

            Client!.UpdateItem(messageId, fields);
        }

        LoginType LoginWithOAuth()
        {
            Client = new Ews();
            RebexHelper.UseSystemProxy(Client, SectionInfo.EwsServerName);
            RebexHelper.SetupServerCertificateRevocation(Client.Settings);
            // OAuth always connects with implicit TLS, while basic login uses the client's default
            // connection mode.
            Client!.Connect(SectionInfo.EwsServerName!, SslMode.Implicit);
            var (useImpersonation, accessToken) = GetAccessToken();
            // Impersonation is set only for an app-only token, which has no user of its own and
            // must say which mailbox it acts for.
            if (useImpersonation)
            {
                Client.Settings.Impersonation = new EwsImpersonation();
                Client.Settings.Impersonation.SmtpAddress = SectionInfo.sHdSectionMailboxLogin;
            }

            Client.Login(accessToken, EwsAuthentication.OAuth);

            // Impersonation means the client-credentials token was used (daemon); a delegated
            // token reports OAuthDelegated.
            return useImpersonation ? LoginType.OAuthDaemon : LoginType.OAuthDelegated;
        }

        (bool useImpersonation, string? accessToken) GetAccessToken()
        {
            string? accessToken = null;

            // The delegated path runs only when the database property enables it; a null result
            // there (no row or no stored token) falls back to client credentials.
            if (DbProperty.SD_LoadingMessages_EwsEnableDelegatedPermissions)
            {
                accessToken = GetAccessTokenDelegated();
            }

            if (accessToken != null)
            {
                return (false, accessToken);
            }

            return (true, GetAccessTokenStandard());
        }

        string? GetAccessTokenStandard() 
        {
            var tenantSpecificAuthority = AzureCloudInstance.AzurePublic;

            // Configure the MSAL client to get tokens
            var app = ConfidentialClientApplicationBuilder.Create(SectionInfo.EwsClientId)
               .WithClientSecret(SectionInfo.EwsClientSecret)
               .WithAuthority(tenantSpecificAuthority, SectionInfo.EwsTenantId, true)
               .Build();
        
            // The permission scope required for EWS access
            var ewsScopes = new string[] { "https://outlook.office.com/.default" };
        
            // Make the token request
            AuthenticationResult? result = null;
            try
            {
                // Blocks on the asynchronous MSAL call; a UI-required failure is only logged and
                // then surfaces as the generic exception below.
                result = app.AcquireTokenForClient(ewsScopes).ExecuteAsync().Result;
            }
            catch (MsalUiRequiredException ex)
            {
                TraceLogger.AddLine($"Error Acquiring Token:{Environment.NewLine}{ex.Message}");
            }
            
            if (result == null)
            {
                // Any path that leaves result null becomes one failure message.
                throw new Exception("AAD login failed.");
            }
            
            return result.AccessToken;
        }

        LoginType LoginWithBasicAuth()
        {
            Client = new Ews();
            RebexHelper.UseSystemProxy(Client, SectionInfo.EwsServerName);
            RebexHelper.SetupServerCertificateRevocation(Client.Settings);
            // Connects using only the server name, without the explicit TLS mode the OAuth path
            // passes.
            Client.Connect(SectionInfo.EwsServerName);

            var claims = ParseLogin(SectionInfo.sHdSectionMailboxLogin!);
            TraceLogger.AddLine("Login \"" + SectionInfo.sHdSectionMailboxLogin + "\" is parsed as login=\"" + claims.Login + "\" and mailbox=\"" + claims.Mailbox + "\"", System.Diagnostics.EventLogEntryType.Information);
            // The domain part of an A\B login is used as the login name while B stays the target
            // inbox; other forms log in with the whole string.
            Client.Login(claims.Login, SectionInfo.sHdSectionMailboxPassword);
            return LoginType.Basic;
        }

        (string? Login, string? Mailbox) ParseLogin(string login)
        {
            // if login is null, we have missing login, most likely impersoning: domain.cz\MyMailbox@company.example.com -> domain@company.example.com who impersonates MyMailbox@company.example.com
            if (String.IsNullOrEmpty(login))
            {
                // Null or empty input comes back unchanged in both positions.
                return (login, login);
            }

            // LastIndexOf splits on the final backslash. Example: "X\Y\m@d" gives domain "X\Y" and
            // mailbox "m@d".
            var endOfDomain = login.LastIndexOf('\\');

            // A leading backslash (index 0), no backslash (-1), or a trailing backslash leaves no
            // usable split, so the whole string is the login and the mailbox is null.
            if (endOfDomain <= 0 || endOfDomain == login.Length - 1) // last check is if we have empty mailbox
            {
                return (login, null);
            }

            var domain = login.Substring(0, endOfDomain);
            var mailbox = login.Substring(endOfDomain + 1);

            if (mailbox != null && mailbox.Contains("@"))
            {
                return (domain, mailbox);
            }
            else
            {
                return (login, null);
            }
        }

        bool CertificateValidation(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            //allows self signed certificate
            return true;
        }

        public void Dispose()
        {
            // Safe to call before login; without a client nothing happens.
            Client?.Disconnect();
        }

        string? GetAccessTokenDelegated()
        {
            string? error_message = null;

            try
            {
                string? tokenFromDb = null;
                string? refreshToken = null;
                DateTime? accessTokenExpiration = null;

                // Reads at most one token row for the section; with no row all three values stay
                // null.
                using (var connScope = MimerexContext.GetConnectionScope())
                using (var command = new SqlCommand("SELECT AccessToken, RefreshToken, AccessTokenExpiration FROM HdSectionEwsTokens where HdSectionId = @sectionId", connScope.LegacyConnection))
                {
                    command.Parameters.Add("@sectionId", System.Data.SqlDbType.Int).Value = SectionInfo.iHdSectionId;
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            tokenFromDb = reader["AccessToken"] as string;
                            refreshToken = reader["RefreshToken"] as string;
                            // A missing expiration becomes the current time, which makes the check
                            // below treat the stored token as expired.
                            accessTokenExpiration = reader["AccessTokenExpiration"] as DateTime? ?? DateTime.UtcNow;
                        }
                    }
                }

                // Refreshes ten minutes early. Example: expiry 12:05 and now 11:56 gives 11:55 <
                // 11:56, so a refresh happens; at 11:54 the stored token is returned.
                if (accessTokenExpiration.HasValue && accessTokenExpiration.Value.AddMinutes(-10) < DateTime.UtcNow)
                {
                    return RefreshAccessToken(refreshToken);
                }

                return tokenFromDb;
            }
            catch (Exception ex)
            {
                error_message = ex.Message;
                // Rethrows after recording the message, so the caller still fails.
                throw;
            } finally
            {
                // Runs on success and failure alike: success writes DBNull, clearing an earlier
                // error, and failure stores the message.
                using (var connScope = MimerexContext.GetConnectionScope())
                using (var command = new SqlCommand("UPDATE HdSectionEwsTokens SET LastErrorMessage = @error WHERE HdSectionId = @sectionId", connScope.LegacyConnection))
                {
                    command.Parameters.Add("@error", System.Data.SqlDbType.NVarChar, 10_000).Value = Db.ObjectOrDBNull(error_message);
                    command.Parameters.Add("@sectionId", System.Data.SqlDbType.Int).Value = SectionInfo.iHdSectionId;
                    command.ExecuteNonQuery();
                }
            }
        }

        string? RefreshAccessToken(string? refreshToken)
        {
            using var client = new HttpClient();
            var formVariables = new Dictionary<string, string>();
            formVariables.Add("client_id", SectionInfo.EwsClientId!);
            formVariables.Add("scope", "https://outlook.office365.com/EWS.AccessAsUser.All offline_access");
            formVariables.Add("refresh_token", refreshToken!);
            formVariables.Add("grant_type", "refresh_token");
            formVariables.Add("client_secret", SectionInfo.EwsClientSecret!);

            var uri = $"https://login.microsoftonline.com/{SectionInfo.EwsTenantId}/oauth2/v2.0/token";

            // Blocks on the HTTP call; the response body is read before the status check so an
            // error body can go into the exception.
            using var response = client.PostAsync(uri, new FormUrlEncodedContent(formVariables)).GetAwaiter().GetResult();
            var result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

            if (!response.IsSuccessStatusCode)
            {
                throw new Exception("Error when refreshing access token: " + result);
            }

            // New tokens and expiry are persisted before returning, so the next pass reads the
            // refreshed values.
            var refreshTokenResponse = JsonConvert.DeserializeObject<RefreshTokenResponse>(result);

            using (var connScope = MimerexContext.GetConnectionScope())
            using (var command = new SqlCommand("UPDATE HdSectionEwsTokens SET AccessToken=@accessToken, RefreshToken=@refreshToken, AccessTokenExpiration=@expiration WHERE HdSectionId = @sectionId", connScope.LegacyConnection))
            {
                command.Parameters.Add("@accessToken", System.Data.SqlDbType.NVarChar, 10_000).Value = refreshTokenResponse.access_token;
                command.Parameters.Add("@refreshToken", System.Data.SqlDbType.NVarChar, 10_000).Value = refreshTokenResponse.refresh_token;
                // Expiry is the current UTC time plus expires_in seconds. Example: 3600 gives one
                // hour from now, and with the ten-minute margin a refresh happens after about
                // fifty minutes.
                command.Parameters.Add("@expiration", System.Data.SqlDbType.DateTime).Value = DateTime.UtcNow.AddSeconds(refreshTokenResponse.expires_in);
                command.Parameters.Add("@sectionId", System.Data.SqlDbType.Int).Value = SectionInfo.iHdSectionId;
                command.ExecuteNonQuery();
            }

            return refreshTokenResponse.access_token;
        }

        /// <summary>
        /// Recorded at login and used by GetMails to pick which inbox to search.
        /// </summary>
        enum LoginType
        {
            Basic,
            OAuthDaemon,
            OAuthDelegated
        }

        /// <summary>
        /// Field and constructor parameter names match the token response's JSON keys, so
        /// Newtonsoft can bind them through the constructor.
        /// </summary>
        class RefreshTokenResponse
        {
            public string? access_token;
            public string? refresh_token;
            /// <summary>
            /// Seconds until the access token expires, as returned by the token endpoint.
            /// </summary>
            public long expires_in;

            public RefreshTokenResponse(string? access_token, string? refresh_token, long expires_in)
            {
                this.access_token = access_token;
                this.refresh_token = refresh_token;
                this.expires_in = expires_in;
            }
        }
    }
}
