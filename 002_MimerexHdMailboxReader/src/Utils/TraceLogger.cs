/*
 * Every AddLine overload ends in the string-and-type one, which shortens the text and passes it to
 * Trace by EventLogEntryType. The exception overload first turns the exception chain into one text
 * block, using ExpandObject for collection values in Data.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Text;

namespace Mimerex.Hd.MailboxReader.Utils
{
    /// <summary>
    /// The workers' log lines: an exception is written with its whole InnerException chain and
    /// its Data, and a message is traced at its type's level of the General switch.
    /// </summary>
    internal static class TraceLogger
    {
        public static void AddLine(string Message)
        {
            AddLine(Message, EventLogEntryType.Information);
        }

        public static void AddLine(Exception ex, EventLogEntryType Type)
        {
            StringBuilder sb = new StringBuilder();
            // Outer exception first, then each InnerException in turn, all gathered into a single
            // message.
            while (ex != null)
            {
                sb.Append("Exception:").AppendLine().Append(ex.GetType()).AppendLine().Append(ex.Message).AppendLine().AppendLine();
                sb.Append("Source:").AppendLine().Append(ex.Source).AppendLine().AppendLine();
                sb.Append("Stack Trace:").AppendLine().Append(ex.StackTrace).AppendLine().AppendLine();
                sb.Append("Target Site:").AppendLine().Append(ex.TargetSite).AppendLine().AppendLine();
                sb.Append("Data:");
                // Entries added by Helpers.FetchSectionInfoIntoException come out as lines like
                // [Section Id] => [5].
                foreach (DictionaryEntry de in ex.Data)
                {
                    sb.AppendLine().Append("[").Append(de.Key).Append("] => [");
                    ExpandObject(sb, de.Value);
                    sb.Append("]");
                }
                ex = ex.InnerException;
            }
            AddLine(sb.ToString(), Type);
        }

        public static void AddLine(string Message, EventLogEntryType Type)
        {
            // A message over 31000 characters keeps only its first 31000; a shorter one passes
            // unchanged.
            Message = (Message.Length > 31000) ? Message.Substring(0, 31000) : Message;
            // Any other entry type, such as SuccessAudit, writes nothing because there is no
            // default case.
            switch (Type)
            {
                case EventLogEntryType.Error:
                    if (Program.GeneralTraceLevelSwitch.TraceError)
                        Trace.TraceError(Message);
                    break;
                case EventLogEntryType.Information:
                    if (Program.GeneralTraceLevelSwitch.TraceInfo)
                        Trace.TraceInformation(Message);
                    break;
                case EventLogEntryType.Warning:
                    if (Program.GeneralTraceLevelSwitch.TraceWarning)
                        Trace.TraceWarning(Message);
                    break;
            }
        }

        private static void ExpandObject(StringBuilder sb, object o)
        {
            // A string is an IEnumerable of char, so it is excluded here to be written whole
            // instead of as {a, b, c}.
            if (o is IEnumerable enumerable && !(o is string))
            {
                sb.Append("{");
                int count = 0;
                foreach (object inner in enumerable)
                {
                    // A list of 1, 2 and 3 becomes {1, 2, 3}; nested lists nest braces, and a null
                    // item writes nothing between its commas.
                    if (count++ > 0)
                        sb.Append(", ");
                    ExpandObject(sb, inner);
                }
                sb.Append("}");
            }
            else if (o != null)
                sb.Append(o);
        }
    }
}
