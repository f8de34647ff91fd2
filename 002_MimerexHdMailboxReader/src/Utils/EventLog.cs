namespace Mimerex.Hd.MailboxReader.Utils
{
    /// <summary>
    /// Named by EwsReader's alias only: the service logs through TraceLogger.
    /// </summary>
    internal static class EventLog
    {
    }
}
