// Stand-in for Rebex.Smtp (Rebex is paid and not served): the server's reply to a refused command.
namespace Rebex.Smtp
{
    public class SmtpResponse
    {
        public SmtpResponse(string raw)
        {
            Raw = raw;
        }

        public string Raw { get; }
    }
}
