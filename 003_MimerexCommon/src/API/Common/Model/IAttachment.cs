/*
 * A file attached to a text; Ticket.Create reads its stream and writes the new document id back.
 */
using System;
using System.IO;

namespace Mimerex.API.Common.Model
{
    public interface IAttachment
    {
        string Name { get; }
        int? DocumentId { get; set; }
        string ContentType { get; }
        string Url { get; }
        bool EmbeddedImage { get; }
        Guid UniqueName { get; }
        Stream GetStream();
    }
}
