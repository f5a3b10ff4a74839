/*
 * Checks that manual articles are stored for a checked customer, with GLN and number saved
 * decrypted, and that invalid calls change nothing.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen.WebService;
using Xunit;
using static IposWebService.Tests.Testdaten;

namespace IposWebService.Tests
{
    public class ManuelleArtikelExportServiceTests
    {
        private static List<ManuellerArtikel> _Artikel(string bezeichnung)
        {
            return new List<ManuellerArtikel> { new ManuellerArtikel { Ean = "4088888000015", BestNr = "M-1", Bezeichnung = bezeichnung } };
        }

        private static string _Gespeichert()
        {
            // Reads the table directly, joining columns with commas and rows with semicolons, so a
            // second stored row would show up after a semicolon.
            var zeilen = Anwendungsdaten.Lies("SELECT ma_kunde_nr, ma_kunde_gln, ma_bezeichnung FROM manueller_artikel");
            return string.Join(";", zeilen.ConvertAll(z => string.Join(",", z)));
        }

        [Fact]
        public void ArtikelWerdenFuerDenGeprueftenKundenGespeichert()
        {
            var dienst = new ManuelleArtikelExportService();

            dienst.Speichere(Kunde(), _Artikel("Erster"));
            // A second save for the same customer replaces the first list rather than adding to
            // it.
            dienst.Speichere(Kunde(), _Artikel("Zweiter"));

            Assert.Equal(EccKundeNr + "," + EccKundeGln + ",Zweiter", _Gespeichert());

            // None of these four calls may throw, and the empty list leaves the stored article in
            // place.
            dienst.Speichere(null, _Artikel("Null"));
            dienst.Speichere(Kunde(), null);
            dienst.Speichere(Kunde(), new List<ManuellerArtikel>());
            dienst.Speichere(Kunde(KundeGln, EccKundeNr), _Artikel("Abgewiesen"));

            Assert.Equal(EccKundeNr + "," + EccKundeGln + ",Zweiter", _Gespeichert());
        }
    }
}
