/*
 * Checks supplier search by name part and lookup by key, and how the service reports a rejected
 * customer and an exception through result codes instead of throwing.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen.WebService;
using Xunit;
using static IposWebService.Tests.Testdaten;

namespace IposWebService.Tests
{
    public class LieferantenServiceTests
    {
        /// <summary>
        /// Encrypts the Ecc GLN with the given number, so passing KundeNr builds a rejected pair.
        /// </summary>
        private static LieferantenSuchParameter _Suche(string nr = EccKundeNr)
        {
            return new LieferantenSuchParameter { KundenGln = Verschluessele(EccKundeGln), KundenNr = Verschluessele(nr) };
        }

        [Fact]
        public void SucheNachNamensteil()
        {
            var suche = _Suche();
            suche.Suchbegriff = "Nord";

            var nachName = new LieferantenService().SucheLieferanten(suche);

            Assert.Equal(ErgebnisCodes.Ok, nachName.ErgebnisCode);
            Assert.Equal("4300000000011", nachName.Suchergebnis.Single().Gln);
        }

        [Fact]
        public void LieferantenDerSchluessel()
        {
            var suche = _Suche();
            suche.WlieKeys = new List<int> { 2 };

            Assert.Equal("Schuhwerk Sued AG", new LieferantenService().HoleLieferanten(suche).Lieferanten.Single().Name);
        }

        [Fact]
        public void AbgewiesenerKundeUndAusnahme()
        {
            // A rejected customer gives Fehler with the plain customer number in the text; without
            // WlieKeys the key list stays null, and the resulting ArgumentNullException is caught
            // and reported as Ausnahme, with its type in ErgebnisText.
            var abgewiesen = new LieferantenService().HoleLieferanten(_Suche(KundeNr));
            var ohneSchluessel = new LieferantenService().HoleLieferanten(_Suche());

            Assert.Equal(ErgebnisCodes.Fehler, abgewiesen.ErgebnisCode);
            Assert.Contains(KundeNr, abgewiesen.ErgebnisText);
            Assert.Equal(ErgebnisCodes.Ausnahme, ohneSchluessel.ErgebnisCode);
            Assert.Contains("ArgumentNullException", ohneSchluessel.ErgebnisText);
        }
    }
}
