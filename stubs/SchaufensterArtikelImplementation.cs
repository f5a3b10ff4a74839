// Stand-in for the maker's shop-window access: the articles that table schaufenster lists for a customer.
using System;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen.WebService
{
    public interface ISchaufensterArtikelImplementation
    {
        SchaufensterArtikelImport HoleAlleFuer(ServerParameter serverParameter, DateTime datum);
    }

    public class SchaufensterArtikelImplementation : ISchaufensterArtikelImplementation
    {
        public SchaufensterArtikelImport HoleAlleFuer(ServerParameter serverParameter, DateTime datum)
        {
            string sql = KatalogArtikelImplementation.Abfrage + " JOIN schaufenster ON sf_key_wart = zast_key_wart AND sf_key_wkat = zast_key_wkat"
                         + " WHERE sf_kunde_nr = @p0 AND sf_datum >= @p1 ORDER BY sf_datum";
            var zeilen = Anwendungsdaten.Lies(sql, serverParameter.UserId, datum.ToString("yyyy-MM-dd HH:mm:ss"));
            return new SchaufensterArtikelImport { ArtikelListe = zeilen.Select(KatalogArtikelImplementation.Lese).ToList() };
        }
    }
}
