// Stand-in for Rebex.Security.Certificates (Rebex is paid and not served).
namespace Rebex.Security.Certificates
{
    public enum RevocationCheckMode
    {
        None,
        Online
    }
}
