// Stand-in for the maker's supplier search: suppliers of table lieferant by part of the name or by GLN.
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public interface ISucheLieferantenService
    {
        IEnumerable<WsLieferant> HoleFuer(LieferantenSuchParameter suchparameter);
    }

    public class SucheLieferantenImplementation : ISucheLieferantenService
    {
        internal static WsLieferant Lese(object[] zeile)
        {
            return new WsLieferant { WlieKey = Convert.ToInt32(zeile[0]), Gln = zeile[1] as string, Name = zeile[2] as string };
        }

        public IEnumerable<WsLieferant> HoleFuer(LieferantenSuchParameter suchparameter)
        {
            return Anwendungsdaten.Lies("SELECT lief_key, lief_gln, lief_name FROM lieferant WHERE lief_name LIKE '%' || @p0 || '%' OR lief_gln = @p0 ORDER BY lief_name", suchparameter.Suchbegriff)
                                  .Select(Lese).ToList();
        }
    }
}
