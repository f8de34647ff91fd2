/*
 * Checks small helpers by their results: values parsed by column type name, the password masked in
 * a connection string, text truncation, and the plain-text view of HTML. Each test calls its
 * helper directly on literal input, so no state or call order is shared.
 */
using System;
using Mimerex.API.Common.Model;
using Mimerex.API.SD.Model;
using Mimerex.Global;
using Xunit;

namespace Mimerex.Tests
{
    public class CommonTests
    {
        [Fact]
        public void TemplateValuesAreReadAsTheirColumnType()
        {
            Assert.Equal(5, "int".ParseColumnValue("5"));
            // A "bit" value parses from the digit form "1" and from the word form "False".
            Assert.Equal(true, "bit".ParseColumnValue("1"));
            Assert.Equal(false, "bit".ParseColumnValue("False"));
            Assert.Equal(new DateTime(2026, 3, 1, 8, 30, 0), "datetime".ParseColumnValue("2026-03-01 08:30"));
            Assert.Equal(12.5m, "decimal".ParseColumnValue("12.5"));
            Assert.Equal("text", "nvarchar".ParseColumnValue("text"));
            // Empty input gives null, not zero and not a parse failure.
            Assert.Null("int".ParseColumnValue(""));
        }

        [Fact]
        public void LoggedConnectionStringHidesThePassword()
        {
            string hidden = "Data Source=localhost;Initial Catalog=Desk;User ID=reader;Password=secret".HidePasswordInConnectionString();

            Assert.DoesNotContain("secret", hidden);
            Assert.Contains("User ID=reader", hidden);
            // A string with no password in it comes back unchanged.
            Assert.Equal("Integrated Security=True", "Integrated Security=True".HidePasswordInConnectionString());
        }

        [Fact]
        public void TruncCutsLongTextOnly()
        {
            Assert.Equal("abc", StringLib.Trunc("abcdef", 3));
            Assert.Equal("ab", StringLib.Trunc("ab", 3));
            // A null input passes through as null.
            Assert.Null(StringLib.Trunc(null, 3));
        }

        [Fact]
        public void PlaintextDropsMarkup()
        {
            var text = new HtmlTextModel("<p>Printer &amp; scanner</p><div>Room 2<br/>Floor 1</div>", new IAttachment[0]);

            // Entities are decoded, and the ends of p and div blocks and each br become newlines.
            // A model built without arguments gives an empty string, not null.
            Assert.Equal("Printer & scanner\nRoom 2\nFloor 1", text.Plaintext);
            Assert.Equal("", new HtmlTextModel().Plaintext);
        }
    }
}
