// Stand-in for the maker's catalogue article access: reads catalogue articles from table zast.
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public interface IKatalogArtikelImplementation
    {
        KatalogArtikel HoleKatalogArtikel(ServerParameter serverParameter, KatalogArtikelSchluessel schluessel);

        KatalogArtikel HoleFuer(ServerParameter serverParameter, WsArtikelListenSuchParameter suchparameter, string sortierung);

        KatalogArtikel[] HoleAlleFuer(ServerParameter serverParameter, string kundenGln, string kundenNr, string liefGln, string countryId, KatalogArtikelSchluessel[] schluesselliste);
    }

    public class KatalogArtikelImplementation : IKatalogArtikelImplementation
    {
        internal const string Abfrage = "SELECT zast_key_wart, zast_key_wkat, zast_bestnr, zast_ean, zast_bezeichnung, zast_lief_gln FROM zast";

        internal static KatalogArtikel Lese(object[] zeile)
        {
            return new KatalogArtikel
            {
                ArtikelKey = Convert.ToInt32(zeile[0]),
                KatalogKey = Convert.ToInt32(zeile[1]),
                BestNr = zeile[2] as string,
                Ean = zeile[3] as string,
                Bezeichnung = zeile[4] as string,
                LiefHerstGln = zeile[5] as string
            };
        }

        public KatalogArtikel HoleKatalogArtikel(ServerParameter serverParameter, KatalogArtikelSchluessel schluessel)
        {
            return Anwendungsdaten.Lies(Abfrage + " WHERE zast_key_wart = @p0 AND zast_key_wkat = @p1", schluessel.ArtikelKey, schluessel.KatalogKey)
                                  .Select(Lese).FirstOrDefault();
        }

        public KatalogArtikel HoleFuer(ServerParameter serverParameter, WsArtikelListenSuchParameter suchparameter, string sortierung)
        {
            var werte = new List<object>();
            string sql = Abfrage + AuswahlArtikelImplementation.Filter(suchparameter, werte) + AuswahlArtikelImplementation.Sortiere(sortierung);
            return Anwendungsdaten.Lies(sql, werte.ToArray()).Select(Lese).FirstOrDefault();
        }

        public KatalogArtikel[] HoleAlleFuer(ServerParameter serverParameter, string kundenGln, string kundenNr, string liefGln, string countryId, KatalogArtikelSchluessel[] schluesselliste)
        {
            const string sql = Abfrage + " WHERE zast_key_wart = @p0 AND zast_key_wkat = @p1 AND (@p2 = '' OR zast_lief_gln = @p2) AND (@p3 = '' OR zast_country_id = @p3)";
            return schluesselliste.SelectMany(s => Anwendungsdaten.Lies(sql, s.ArtikelKey, s.KatalogKey, liefGln ?? string.Empty, countryId ?? string.Empty))
                                  .Select(Lese).ToArray();
        }
    }
}
