/*
 * HTML text with its attachments. Plaintext turns "<p>A &amp; B</p><br>C" into "A & B\n\nC":
 * breaks and paragraph ends become newlines, then tags are removed and entities decoded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace Mimerex.API.Common.Model
{
    public class HtmlTextModel
    {
        public HtmlTextModel() : this("", Enumerable.Empty<IAttachment>())
        {
        }

        public HtmlTextModel(string html, IEnumerable<IAttachment> attachments)
        {
            HtmlText = html ?? "";
            // The attachments are copied into a list once, so later changes to the source sequence
            // are not seen.
            Attachments = attachments.ToList();
        }

        public string HtmlText { get; }

        public List<IAttachment> Attachments { get; }

        /// <summary>
        /// The text without markup: line breaks and paragraph ends become new lines.
        /// </summary>
        public string Plaintext => WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(HtmlText, @"<br\s*/?>|</p>|</div>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", "")).Trim();
    }
}
