// Stand-in for the maker's GlobaleDefinitionen library: the plain data classes of its WebService namespace.
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace GlobaleDefinitionen.WebService
{
    public class KatalogArtikel
    {
        public int ArtikelKey { get; set; }
        public int KatalogKey { get; set; }
        public string BestNr { get; set; }
        public string Ean { get; set; }
        public string Bezeichnung { get; set; }
        public string LiefHerstGln { get; set; }
    }

    public class KatalogArtikelSchluessel
    {
        public int ArtikelKey { get; set; }
        public int KatalogKey { get; set; }
    }

    public class ArtikelSucheErgebnis
    {
        public bool KundeNichtErlaubt { get; set; }
        public bool KeinDatenGefunden { get; set; }
        public List<AuswahlArtikel> AuswahlArtikelListe { get; set; }
        public KatalogArtikel KatalogArtikel { get; set; }
    }

    public class WebServiceParameter
    {
        public string KundenGln { get; set; }
        public string KundenNr { get; set; }
    }

    public class StkzEan
    {
        public string Ean { get; set; }
        public string Sortimentskennzeichen { get; set; }
    }

    public class WebServiceBild
    {
        public string Ean { get; set; }
        public byte[] Bild { get; set; }
    }

    public class ManuellerArtikelBild
    {
        public string Ean { get; set; }
        public byte[] Bild { get; set; }
    }

    public class ManuellerArtikel
    {
        public string Ean { get; set; }
        public string BestNr { get; set; }
        public string Bezeichnung { get; set; }
    }

    public class LanvoroBenutzerAnlageParameter
    {
        public string KundenIln { get; set; }
        public string KundenNr { get; set; }
        public string KundenMitg { get; set; }
        public List<string> Benutzer { get; set; }
    }

    public class LanvoroBenutzerStatus
    {
        public string Benutzer { get; set; }
        public bool Angelegt { get; set; }
        public string Meldung { get; set; }
    }

    public interface ISuchParameter
    {
        string KundenGln { get; set; }
        string KundenNr { get; set; }
    }

    public class LieferantenSuchParameter : ISuchParameter
    {
        public string KundenGln { get; set; }
        public string KundenNr { get; set; }
        public string Suchbegriff { get; set; }
        public List<int> WlieKeys { get; set; }
    }

    public class WsLieferant
    {
        public int WlieKey { get; set; }
        public string Gln { get; set; }
        public string Name { get; set; }
    }

    public enum ErgebnisCodes
    {
        Ok,
        Fehler,
        Ausnahme
    }

    public class LieferantenErgebnis
    {
        public ErgebnisCodes ErgebnisCode { get; set; }
        public string ErgebnisText { get; set; }
        public List<WsLieferant> Suchergebnis { get; set; }
        public List<WsLieferant> Lieferanten { get; set; }
    }
}
