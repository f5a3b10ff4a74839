// Stand-in for the maker's supplier lookup: suppliers of table lieferant by key.
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public interface IWsLieferantenService
    {
        IEnumerable<WsLieferant> HoleFuer(IEnumerable<int> wlieKeys);
    }

    public class WsLieferantenImplementation : IWsLieferantenService
    {
        public IEnumerable<WsLieferant> HoleFuer(IEnumerable<int> wlieKeys)
        {
            return wlieKeys.SelectMany(key => Anwendungsdaten.Lies("SELECT lief_key, lief_gln, lief_name FROM lieferant WHERE lief_key = @p0", key))
                           .Select(SucheLieferantenImplementation.Lese).ToList();
        }
    }
}
