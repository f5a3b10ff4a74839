// Stand-in for the maker's picture access: the pictures of table bild for a list of EANs.
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public interface IArtikelBildListenImplemantation
    {
        IList<WebServiceBild> HoleBilder(bool hatEccVertrag, List<string> eanliste);
    }

    public class ArtikelBildListenImplemantation : IArtikelBildListenImplemantation
    {
        public IList<WebServiceBild> HoleBilder(bool hatEccVertrag, List<string> eanliste)
        {
            if (eanliste == null || eanliste.Count == 0)
            {
                return new List<WebServiceBild>();
            }

            var werte = new List<object> { hatEccVertrag ? 1 : 0 };
            werte.AddRange(eanliste);
            string platzhalter = string.Join(", ", eanliste.Select((ean, i) => "@p" + (i + 1)));
            return Anwendungsdaten.Lies("SELECT bild_ean, bild_daten FROM bild WHERE (bild_ecc = 0 OR @p0 = 1) AND bild_ean IN (" + platzhalter + ")", werte.ToArray())
                                  .Select(z => new WebServiceBild { Ean = z[0] as string, Bild = z[1] as byte[] })
                                  .ToList();
        }
    }
}
