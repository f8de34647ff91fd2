/*
 * Mirrors a tDocument row: one stored file with name, content type, bytes, URL and embedded-image
 * flag.
 */
namespace Mimerex.API.Common.Model.Database
{
    public class tDocument
    {
        public int iDocumentId { get; set; }
        public string sDocument { get; set; }
        public string sDocumentContentType { get; set; }
        public byte[] oDocument { get; set; }
        public string Url { get; set; }
        public bool EmbededImage { get; set; }
    }
}
