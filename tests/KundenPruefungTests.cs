/*
 * Checks that the article search sets KundeNichtErlaubt for a cross-paired customer, an unknown
 * supplier GLN or unencrypted customer data.
 */
using Xunit;
using static IposWebService.Tests.Testdaten;

namespace IposWebService.Tests
{
    public class KundenPruefungTests
    {
        [Theory]
        [InlineData(EccKundeGln, EccKundeNr, null, true)]
        [InlineData(EccKundeGln, KundeNr, null, false)]
        [InlineData(EccKundeGln, EccKundeNr, "4300000000022", true)]
        [InlineData(EccKundeGln, EccKundeNr, "4399999999999", false)]
        public void ArtikelSucheLaesstNurBekannteKundenUndLieferantenZu(string gln, string nr, string liefHerstGln, bool erlaubt)
        {
            var suche = Suche(gln, nr);
            suche.BestNr = "ABC-1234";
            suche.LiefHerstGln = liefHerstGln;

            // Only the flag is checked; the supplier GLN 4300000000022 passes, while 4399999999999
            // does not.
            Assert.Equal(!erlaubt, new ArtikelService().HoleArtikelSucheErgebnisFuer(suche).KundeNichtErlaubt);
        }

        [Fact]
        public void UnverschluesselteKundendatenWerdenAbgewiesen()
        {
            var suche = Suche();
            // Replaces the encrypted GLN with plain text while the number stays encrypted, which
            // must be rejected.
            suche.KundenGln = EccKundeGln;

            Assert.True(new ArtikelService().HoleArtikelSucheErgebnisFuer(suche).KundeNichtErlaubt);
        }
    }
}
