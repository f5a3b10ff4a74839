// Stand-in for the maker's article selection: reads table zast, filtered by the search fields that are set.
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public interface IAuswahlArtikelImplementation
    {
        AuswahlArtikel[] HoleAlleFuer(KatalogArtikelListenSuchParameter suchparameter, string sortierung);

        AuswahlArtikel[] HoleAlleFuerNurMemTab(KatalogArtikelListenSuchParameter suchparameter, string sortierung);

        KatalogArtikelSchluessel[] HoleGeaenderteKatalogArtikel(string abdatum);
    }

    public class AuswahlArtikelImplementation : IAuswahlArtikelImplementation
    {
        public AuswahlArtikel[] HoleAlleFuer(KatalogArtikelListenSuchParameter suchparameter, string sortierung)
        {
            return _HoleAlleFuer(suchparameter, sortierung, false);
        }

        public AuswahlArtikel[] HoleAlleFuerNurMemTab(KatalogArtikelListenSuchParameter suchparameter, string sortierung)
        {
            return _HoleAlleFuer(suchparameter, sortierung, true);
        }

        public KatalogArtikelSchluessel[] HoleGeaenderteKatalogArtikel(string abdatum)
        {
            return Anwendungsdaten.Lies("SELECT zast_key_wart, zast_key_wkat FROM zast WHERE zast_geaendert >= @p0 ORDER BY 1, 2", abdatum)
                                  .Select(z => new KatalogArtikelSchluessel { ArtikelKey = System.Convert.ToInt32(z[0]), KatalogKey = System.Convert.ToInt32(z[1]) })
                                  .ToArray();
        }

        /// <summary>
        /// The WHERE clause of the search fields that are set; their values are appended to werte as
        /// parameters. A supplier GLN matches supplier or manufacturer, with NurHerstellerSuche only the
        /// manufacturer.
        /// </summary>
        internal static string Filter(WsArtikelListenSuchParameter suchparameter, List<object> werte, params string[] bedingungen)
        {
            var alle = new List<string>(bedingungen);
            System.Action<string, string> setze = (sql, wert) =>
            {
                if (!string.IsNullOrEmpty(wert))
                {
                    alle.Add(sql.Replace("@w", "@p" + werte.Count));
                    werte.Add(wert);
                }
            };

            bool nurHersteller = (suchparameter as KatalogArtikelListenSuchParameter)?.NurHerstellerSuche == true;
            setze(nurHersteller ? "zast_herst_gln = @w" : "(zast_lief_gln = @w OR zast_herst_gln = @w)", suchparameter.LiefHerstGln);
            setze("zast_bestnr = @w", suchparameter.BestNr);
            setze("zast_key_wkat = @w", suchparameter.Katalog);
            setze("zast_country_id = @w", suchparameter.CountryId);
            setze("zast_handelsmarke = @w", suchparameter.HandelsmarkenBez);
            setze("zast_saison = @w", suchparameter.Saisonbezeichnung);
            setze("zast_ausfuehrung = @w", suchparameter.Ausfuehrung);
            setze("zast_geaendert >= @w", suchparameter.LetzteArtikelAenderung?.ToString("yyyy-MM-dd HH:mm:ss"));
            if (suchparameter.Eanliste != null && suchparameter.Eanliste.Count > 0)
            {
                alle.Add("zast_ean IN (" + string.Join(", ", suchparameter.Eanliste.Select(ean => { werte.Add(ean); return "@p" + (werte.Count - 1); })) + ")");
            }

            return alle.Count == 0 ? string.Empty : " WHERE " + string.Join(" AND ", alle);
        }

        internal static string Sortiere(string sortierung)
        {
            return string.IsNullOrEmpty(sortierung) ? string.Empty : " ORDER BY " + sortierung;
        }

        private AuswahlArtikel[] _HoleAlleFuer(KatalogArtikelListenSuchParameter suchparameter, string sortierung, bool nurMemTab)
        {
            var werte = new List<object>();
            string sql = "SELECT zast_key_wart, zast_key_wkat, zast_bestnr, zast_bezeichnung FROM zast"
                         + Filter(suchparameter, werte, nurMemTab ? new[] { "zast_memtab = 1" } : new string[0]) + Sortiere(sortierung);

            IEnumerable<AuswahlArtikel> artikel = Anwendungsdaten.Lies(sql, werte.ToArray())
                .Select(z => new AuswahlArtikel { ArtikelKey = System.Convert.ToInt32(z[0]), KatalogKey = System.Convert.ToInt32(z[1]), BestNr = z[2] as string, Bezeichnung = z[3] as string });

            if (suchparameter.KeineDoppletenArtikel)
            {
                artikel = artikel.GroupBy(a => a.ArtikelKey).Select(g => g.First());
            }
            return artikel.ToArray();
        }
    }
}
