/*
 * Expects the shortener to cut an order number at its last special character, and to leave it
 * unchanged where that character ends it and in the short and blank cases.
 */
using Xunit;

namespace IposWebService.Tests
{
    public class BestellNrVerkuerzerTests
    {
        [Theory]
        [InlineData("ABC-1234/XL", "ABC-1234")]
        [InlineData(" ABCD_12 ", "ABCD")]
        [InlineData("ABC-1234/", "ABC-1234/")]
        [InlineData("AB-12", "AB-12")]
        [InlineData("  ", "  ")]
        public void KuerztAmLetztenSonderzeichen(string bestNr, string erwartet)
        {
            Assert.Equal(erwartet, new BestellNrVerkuerzer().KuerzeBestNr(bestNr));
        }
    }
}
