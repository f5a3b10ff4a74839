// Stand-in for the maker's picture store: writes a picture into table bild, replacing that EAN's.
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService.ExportManuelleArtikel
{
    public interface IBildSpeicherer
    {
        void Speichere(ManuellerArtikelBild bild);
    }

    public class BildSpeicherer : IBildSpeicherer
    {
        public void Speichere(ManuellerArtikelBild bild)
        {
            Anwendungsdaten.Fuehre("DELETE FROM bild WHERE bild_ean = @p0; INSERT INTO bild (bild_ean, bild_daten, bild_ecc) VALUES (@p0, @p1, 0)", bild.Ean, bild.Bild);
        }
    }
}
