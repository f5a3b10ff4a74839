/*
 * Exercises the article service on the shared test database: selections by supplier or maker GLN
 * with and without a sort string, catalog articles by filter or key list, Schaufenster articles
 * and assortment codes from a start date, the order-number search and changed catalog articles,
 * with cross-paired customers expected to get empty results rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;
using Xunit;
using static IposWebService.Tests.Testdaten;

namespace IposWebService.Tests
{
    public class ArtikelServiceTests
    {
        /// <summary>
        /// Search for the Ecc customer limited to one supplier or maker GLN, with an empty EAN
        /// list; NosFaehig stays null unless a case sets it.
        /// </summary>
        private static WsArtikelListenSuchParameter _Suche(string liefHerstGln, bool? nosFaehig = null)
        {
            var suche = Suche();
            suche.LiefHerstGln = liefHerstGln;
            suche.NosFaehig = nosFaehig;
            suche.Eanliste = new List<string>();
            return suche;
        }

        private static readonly KatalogArtikelSchluessel[] _Schluessel =
        {
            new KatalogArtikelSchluessel { ArtikelKey = 101, KatalogKey = 1 },
            new KatalogArtikelSchluessel { ArtikelKey = 103, KatalogKey = 2 }
        };

        [Fact]
        public void AuswahlWirdSortiertAusserBeiNosSuche()
        {
            var dienst = new ArtikelService();

            // The sort string puts 102 first, while the NOS search returns 101, 101, 102
            // regardless of it; 101 appears once per catalog.
            var sortiert = dienst.GetArtikelAuswahlNachFilterUndSortierung(_Suche("4300000000011"), "zast_key_wart DESC");
            var nos = dienst.GetArtikelAuswahlNachFilterUndSortierung(_Suche("4300000000011", true), "zast_key_wart DESC");
            // A cross-paired customer gets an empty list, not null, since Assert.Empty fails on
            // null.
            var abgewiesen = dienst.GetArtikelAuswahlNachFilterUndSortierung(Suche(KundeGln, EccKundeNr), "1");

            Assert.Equal(new[] { 102, 101, 101 }, sortiert.Select(a => a.ArtikelKey));
            Assert.Equal(new[] { 101, 101, 102 }, nos.Select(a => a.ArtikelKey));
            Assert.Empty(abgewiesen);
        }

        [Fact]
        public void KatalogAuswahlSuchtNurHerstellerUndOhneUnbekanntenKatalogErneut()
        {
            var suche = _Suche("4300000000011");
            // Catalog 9 matches none of the expected rows, yet both catalog rows of article 101
            // come back, and 102, found in the unfiltered search for this GLN, does not.
            suche.Katalog = "9";

            var auswahl = new ArtikelService().GetArtikelAuswahlNachFilterUndSortierungFuerKatalog(suche);

            Assert.Equal(new[] { "101/2", "101/1" }, auswahl.Select(a => a.ArtikelKey + "/" + a.KatalogKey));
        }

        [Fact]
        public void KatalogArtikelNachFilterKommtNurAusMemTab()
        {
            var artikel = new ArtikelService().GetKatalogArtikelNachFilterFuerKatalog(_Suche("4300000000022"));

            Assert.Equal(103, artikel.ArtikelKey);
        }

        [Fact]
        public void KatalogArtikelDerSchluesselliste()
        {
            var dienst = new ArtikelService();

            var alle = dienst.GetKatalogArtikel(Verschluessele(EccKundeGln), Verschluessele(EccKundeNr), null, null, _Schluessel);
            // Country AT narrows the two keys of _Schluessel to one article; without a country
            // both come back in key-list order.
            var oesterreich = dienst.HoleKatalogArtikel(Kunde(), "", "AT", _Schluessel);

            Assert.Equal(new[] { 101, 103 }, alle.Select(a => a.ArtikelKey));
            Assert.Equal("4012345000031", oesterreich.Single().Ean);
        }

        [Fact]
        public void KatalogArtikelFuerFilterFolgtDerSortierungAusserBeiNosSuche()
        {
            var dienst = new ArtikelService();

            // Returns the first article of the matching selection, so it follows the same orders
            // as the first test.
            Assert.Equal(102, dienst.HoleKatalogArtikelFuer(_Suche("4300000000011"), "zast_key_wart DESC").ArtikelKey);
            Assert.Equal(101, dienst.HoleKatalogArtikelFuer(_Suche("4300000000011", true), "zast_key_wart DESC").ArtikelKey);
        }

        [Fact]
        public void SchaufensterArtikelAbDatum()
        {
            var dienst = new ArtikelService();

            // Seven days back finds one entry and sixty days two, so the second lies between the
            // two start dates.
            var woche = dienst.HoleSchaufensterArtikelImport(Verschluessele(EccKundeGln), Verschluessele(EccKundeNr), DateTime.Now.AddDays(-7));
            var zweiMonate = dienst.HoleSchaufensterArtikel(Kunde(), DateTime.Now.AddDays(-60));

            Assert.Equal("101/2", woche.ArtikelListe.Select(a => a.ArtikelKey + "/" + a.KatalogKey).Single());
            Assert.Equal(2, zweiMonate.ArtikelListe.Count);
        }

        [Fact]
        public void NeueSortimentskennzeichenNurInnerhalbZweierMonate()
        {
            var dienst = new ArtikelService();

            var neue = dienst.HoleNeueSortimentskennzeichenFuer(DateTime.Now.AddDays(-7));
            // Rows found from seven days back also lie after this older start, so the empty result
            // expects the service to refuse a start just over two months back rather than filter
            // by it.
            var zuAlt = dienst.HoleNeueSortimentskennzeichenFuer(DateTime.Now.AddMonths(-2).AddHours(-1).AddMinutes(-1));

            Assert.Equal(new[] { "4012345000017:A", "4012345000031:C" }, neue.Select(s => s.Ean + ":" + s.Sortimentskennzeichen));
            Assert.Empty(zuAlt);
        }

        /// <summary>
        /// No match sets KeinDatenGefunden, SH-200 yields two candidates without a single article,
        /// and ABC-1234/XL resolves straight to article 101.
        /// </summary>
        [Theory]
        [InlineData("ZZZ-0000", true, 0, null)]
        [InlineData("SH-200", false, 2, null)]
        [InlineData("ABC-1234/XL", false, 0, 101)]
        public void ArtikelSucheErgebnis(string bestNr, bool keineDaten, int kandidaten, int? artikelKey)
        {
            var suche = Suche();
            suche.BestNr = bestNr;

            var ergebnis = new ArtikelService().HoleArtikelSucheErgebnisFuer(suche);

            Assert.Equal(keineDaten, ergebnis.KeinDatenGefunden);
            // A null list counts as zero, so rows without candidates pass whether the list is null
            // or empty.
            Assert.Equal(kandidaten, ergebnis.AuswahlArtikelListe?.Count ?? 0);
            Assert.Equal(artikelKey, ergebnis.KatalogArtikel?.ArtikelKey);
        }

        [Fact]
        public void GeaenderteKatalogArtikelErstNachDerKundenpruefung()
        {
            var dienst = new ArtikelService();

            var geaendert = dienst.HoleGeaenderteKatalogArtikel(Verschluessele(EccKundeGln), Verschluessele(EccKundeNr), Verschluessele(DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd")));
            // The plain, unreadable date must give an empty list rather than an exception, so the
            // customer check has to run before the date is read.
            var abgewiesen = dienst.HoleGeaenderteKatalogArtikel(Verschluessele(EccKundeGln), Verschluessele(KundeNr), "kein Datum");

            Assert.Equal("101/2", geaendert.Select(s => s.ArtikelKey + "/" + s.KatalogKey).Single());
            Assert.Empty(abgewiesen);
        }
    }
}
