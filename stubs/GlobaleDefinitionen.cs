// Stand-in for the maker's GlobaleDefinitionen library: the plain data classes of that namespace.
using System;
using System.Collections.Generic;
using GlobaleDefinitionen.WebService;

namespace GlobaleDefinitionen
{
    public class WsArtikelListenSuchParameter
    {
        public string KundenGln { get; set; }
        public string KundenIln { get; set; }
        public string KundenNr { get; set; }
        public string LiefHerstGln { get; set; }
        public string Katalog { get; set; }
        public string CountryId { get; set; }
        public string BestNr { get; set; }
        public string Ausfuehrung { get; set; }
        public string HandelsmarkenBez { get; set; }
        public string Saisonbezeichnung { get; set; }
        public bool? NosFaehig { get; set; }
        public DateTime? LetzteArtikelAenderung { get; set; }
        public List<string> Eanliste { get; set; }
        public bool KundeHatEccVertrag { get; set; }
        public bool KundeIstSabu { get; set; }
        public bool KundeNutztBte { get; set; }
    }

    public class KatalogArtikelListenSuchParameter : WsArtikelListenSuchParameter
    {
        public bool KundenLieferantenErgaenzungNutzen { get; set; }
        public bool NurHerstellerSuche { get; set; }
        public bool KeineDoppletenArtikel { get; set; }

        public void UbernehmeAus(WsArtikelListenSuchParameter quelle)
        {
            foreach (var eigenschaft in typeof(WsArtikelListenSuchParameter).GetProperties())
            {
                eigenschaft.SetValue(this, eigenschaft.GetValue(quelle));
            }
        }
    }

    public class AuswahlArtikel
    {
        public int ArtikelKey { get; set; }
        public int KatalogKey { get; set; }
        public string BestNr { get; set; }
        public string Bezeichnung { get; set; }
    }

    public class ServerParameter
    {
        public int Mandant { get; set; }
        public string UserId { get; set; }
    }

    public class SchaufensterArtikelImport
    {
        public List<KatalogArtikel> ArtikelListe { get; set; }
    }
}
