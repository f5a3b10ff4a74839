// Stand-in for the maker's user creation: writes new user names of a customer to table lanvoro_benutzer.
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public interface IBenutzerAnlageImplementation
    {
        List<LanvoroBenutzerStatus> LegeBenutzerFuerLanvoroAn(LanvoroBenutzerAnlageParameter parameter);
    }

    public class BenutzerAnlageImplementation : IBenutzerAnlageImplementation
    {
        public List<LanvoroBenutzerStatus> LegeBenutzerFuerLanvoroAn(LanvoroBenutzerAnlageParameter parameter)
        {
            var ergebnis = new List<LanvoroBenutzerStatus>();
            foreach (string benutzer in parameter.Benutzer)
            {
                bool angelegt = Anwendungsdaten.Fuehre("INSERT OR IGNORE INTO lanvoro_benutzer (lb_kunde_nr, lb_benutzer) VALUES (@p0, @p1)", parameter.KundenNr, benutzer) == 1;
                ergebnis.Add(new LanvoroBenutzerStatus
                {
                    Benutzer = benutzer,
                    Angelegt = angelegt,
                    Meldung = angelegt ? "Benutzer angelegt." : string.Format("Benutzer {0} ist für Kunde {1} schon vorhanden.", benutzer, parameter.KundenNr)
                });
            }
            return ergebnis;
        }
    }
}
