// Stand-in for the maker's manual article store: writes a customer's articles into table manueller_artikel.
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService.ExportManuelleArtikel
{
    public interface IManuelleArtikelSpeicherer
    {
        void Speichere(ServerParameter serverParameter, string kundenNr, string kundenGln, IList<ManuellerArtikel> artikel);
    }

    public class ManuelleArtikelSpeicherer : IManuelleArtikelSpeicherer
    {
        public void Speichere(ServerParameter serverParameter, string kundenNr, string kundenGln, IList<ManuellerArtikel> artikel)
        {
            foreach (var einArtikel in artikel)
            {
                Anwendungsdaten.Fuehre("DELETE FROM manueller_artikel WHERE ma_kunde_nr = @p0 AND ma_ean = @p2;"
                                       + " INSERT INTO manueller_artikel VALUES (@p0, @p1, @p2, @p3, @p4)",
                                       kundenNr, kundenGln, einArtikel.Ean, einArtikel.BestNr, einArtikel.Bezeichnung);
            }
        }
    }
}
