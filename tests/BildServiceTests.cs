/*
 * Checks manual image storage and image lookup by EAN list, including which customers get the
 * images of the Ecc contract.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen.WebService;
using Xunit;
using static IposWebService.Tests.Testdaten;

namespace IposWebService.Tests
{
    public class BildServiceTests
    {
        /// <summary>
        /// Encrypts the given pair and fetches the images for the listed EANs.
        /// </summary>
        private static List<WebServiceBild> _Bilder(string gln, string nr, params string[] eans)
        {
            var suche = Suche(gln, nr);
            suche.Eanliste = eans.ToList();
            return new BildService().GetWebServiceBilder(suche).ToList();
        }

        [Fact]
        public void GespeichertesBildErsetztDasDerEanUndKommtZurueck()
        {
            var dienst = new BildService();

            dienst.Speichere(Kunde(), new ManuellerArtikelBild { Ean = "4099999000011", Bild = new byte[] { 1 } });
            // The second save for the same EAN replaces the first; the third uses a cross pairing
            // and stores nothing, so one image comes back, and to another customer than the one
            // that saved it.
            dienst.Speichere(Kunde(), new ManuellerArtikelBild { Ean = "4099999000011", Bild = new byte[] { 2, 3 } });
            dienst.Speichere(Kunde(EccKundeGln, KundeNr), new ManuellerArtikelBild { Ean = "4099999000028", Bild = new byte[] { 4 } });

            Assert.Equal(new byte[] { 2, 3 }, _Bilder(KundeGln, KundeNr, "4099999000011", "4099999000028").Single().Bild);
        }

        [Fact]
        public void EccBilderNurMitEccVertrag()
        {
            // The Ecc customer gets both EANs, the other customer only 4012345000017, and a cross
            // pairing none.
            Assert.Equal(2, _Bilder(EccKundeGln, EccKundeNr, "4012345000017", "4012345000031").Count);
            Assert.Equal("4012345000017", _Bilder(KundeGln, KundeNr, "4012345000017", "4012345000031").Single().Ean);
            Assert.Empty(_Bilder(KundeGln, EccKundeNr, "4012345000017"));
        }
    }
}
