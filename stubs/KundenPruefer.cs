// Stand-in for the maker's customer check: decrypts the customer GLN and number as the callers send them
// and looks the pair up in table kunde (and a supplier GLN in table lieferant).
using System;
using ElvoNex.Datenzugriff;
using ElvoNex.Implementationen.WebService;

namespace Implementationen.WebService
{
    public interface IKundenPruefer
    {
        string Fehler { get; }
        string KundenGln { get; }
        string KundenNr { get; }
        string KundenMitg { get; }
        bool HatEccVertrag { get; }
        bool IstSabu { get; }
        bool NutztBte { get; }
        bool KundenLieferantenErgaenzungNutzen { get; }

        bool PruefeKunden(string kundenGln, string kundenNr);

        bool PruefeKunden(string kundenGln, string kundenNr, string liefHerstGln);
    }

    public class KundenPruefer : IKundenPruefer
    {
        private readonly ElvoNexCryptoProvider _CryptoProvider = new ElvoNexCryptoProvider();

        public string Fehler { get; private set; }
        public string KundenGln { get; private set; }
        public string KundenNr { get; private set; }
        public string KundenMitg { get; private set; }
        public bool HatEccVertrag { get; private set; }
        public bool IstSabu { get; private set; }
        public bool NutztBte { get; private set; }
        public bool KundenLieferantenErgaenzungNutzen { get; private set; }

        public bool PruefeKunden(string kundenGln, string kundenNr)
        {
            string gln, nr;
            try
            {
                gln = _CryptoProvider.Decrypt(kundenGln);
                nr = _CryptoProvider.Decrypt(kundenNr);
            }
            catch (Exception ex)
            {
                Fehler = string.Format("Kundendaten {0}, {1} lassen sich nicht entschlüsseln: {2}", kundenGln, kundenNr, ex.Message);
                return false;
            }

            var zeilen = Anwendungsdaten.Lies("SELECT kunde_mitg, kunde_ecc, kunde_sabu, kunde_bte, kunde_lief_ergaenzung FROM kunde WHERE kunde_gln = @p0 AND kunde_nr = @p1", gln, nr);
            if (zeilen.Count == 0)
            {
                Fehler = string.Format("Kunde {0}, {1} ist nicht bekannt.", gln, nr);
                return false;
            }

            KundenGln = gln;
            KundenNr = nr;
            KundenMitg = Convert.ToString(zeilen[0][0]);
            HatEccVertrag = Convert.ToBoolean(zeilen[0][1]);
            IstSabu = Convert.ToBoolean(zeilen[0][2]);
            NutztBte = Convert.ToBoolean(zeilen[0][3]);
            KundenLieferantenErgaenzungNutzen = Convert.ToBoolean(zeilen[0][4]);
            Fehler = null;
            return true;
        }

        public bool PruefeKunden(string kundenGln, string kundenNr, string liefHerstGln)
        {
            if (!PruefeKunden(kundenGln, kundenNr))
            {
                return false;
            }

            if (Anwendungsdaten.Lies("SELECT 1 FROM lieferant WHERE lief_gln = @p0", liefHerstGln).Count == 0)
            {
                Fehler = string.Format("Lieferant {0} ist für Kunde {1} nicht bekannt.", liefHerstGln, KundenNr);
                return false;
            }
            return true;
        }
    }
}
