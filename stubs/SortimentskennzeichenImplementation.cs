// Stand-in for the maker's assortment code access: EAN and code of the zast rows whose code changed.
using System;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public interface ISortimentskennzeichenImplementation
    {
        StkzEan[] HoleNeueSortimentskennzeichen(ServerParameter serverParameter, DateTime datum);
    }

    public class SortimentskennzeichenImplementation : ISortimentskennzeichenImplementation
    {
        public StkzEan[] HoleNeueSortimentskennzeichen(ServerParameter serverParameter, DateTime datum)
        {
            return Anwendungsdaten.Lies("SELECT DISTINCT zast_ean, zast_stkz FROM zast WHERE zast_stkz_geaendert >= @p0 ORDER BY 1", datum.ToString("yyyy-MM-dd HH:mm:ss"))
                                  .Select(z => new StkzEan { Ean = z[0] as string, Sortimentskennzeichen = z[1] as string })
                                  .ToArray();
        }
    }
}
