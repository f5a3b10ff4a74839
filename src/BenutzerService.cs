/*
 * Creates Lanvoro users only after a customer check. The request is stored in a field, and
 * _PruefeKunde validates it through the customer checker and rewrites its customer identifiers.
 * The updated request then goes to the creation implementation. A failed check returns an empty
 * status list and logs the reason.
 */
using System.Collections.Generic;
using ElvoNex;
using Implementationen.WebService;
using GlobaleDefinitionen.WebService;

namespace IposWebService
{
    public class BenutzerService : ServiceBasis,
                                   IBenutzerService
    {
        private IKundenPruefer _KundenPruefer;
        private IBenutzerAnlageImplementation _BenutzerAnlageImplementation;

        private LanvoroBenutzerAnlageParameter _BenutzerParameter;

        public BenutzerService() : base()
        {
        }

        /// <summary>
        /// The base constructor has already run _ErzeugeImplementationen by this point, so the
        /// injected checker and implementation replace the defaults it created.
        /// </summary>
        public BenutzerService(IKundenPruefer kundenPruefer,
                               IBenutzerAnlageImplementation benutzerAnlageImplementation)
        {
            _SetzeDieDatenbankVerbindung();

            _KundenPruefer = kundenPruefer;
            _BenutzerAnlageImplementation = benutzerAnlageImplementation;
        }

        public List<LanvoroBenutzerStatus> LegeBenutzerFuerLanvoroAn(LanvoroBenutzerAnlageParameter benutzerParameter)
        {
            _SpeichereParameter(benutzerParameter);

            if (!_PruefeKunde())
            {
                return new List<LanvoroBenutzerStatus>();
            }

            return _BenutzerAnlageImplementation.LegeBenutzerFuerLanvoroAn(_BenutzerParameter);
        }

        private void _SpeichereParameter(LanvoroBenutzerAnlageParameter benutzerParameter)
        {
            _BenutzerParameter = benutzerParameter;
        }

        protected override void _ErzeugeImplementationen()
        {
            _KundenPruefer = new KundenPruefer();
            _BenutzerAnlageImplementation = new BenutzerAnlageImplementation();
        }

        private bool _PruefeKunde()
        {
            if (_KundenPruefer.PruefeKunden(_BenutzerParameter.KundenIln,
                                            _BenutzerParameter.KundenNr))
            {
                // On success the stored request takes the checker's GLN and customer number, so
                // the later log entry and the creation call use the checker's values rather than
                // the caller's.
                _BenutzerParameter.KundenIln = _KundenPruefer.KundenGln;
                _BenutzerParameter.KundenNr = _KundenPruefer.KundenNr;

                LogSchreiber.SchreibeLogEintrag(LogLevel.Information, $"Kundenanlage für Iln: {_BenutzerParameter.KundenIln}, Nr: {_BenutzerParameter.KundenNr}, Mitg: {_BenutzerParameter.KundenMitg}", "---", "BenutzerService");

                // Membership numbers are compared after trimming, so " 4711 " matches "4711"; a
                // known customer whose membership number differs is still rejected.
                if (_KundenPruefer.KundenMitg.Trim() == _BenutzerParameter.KundenMitg.Trim())
                {
                    return true;
                }

                LogSchreiber.SchreibeLogEintrag(LogLevel.Information, $"Vertriebskundennummer {_BenutzerParameter.KundenNr} passt nicht zu Mitgliedsnummer {_BenutzerParameter.KundenMitg}", "---", "BenutzerService");
                return false;

            }

            LogSchreiber.SchreibeLogEintrag(LogLevel.Information, _KundenPruefer.Fehler, "---", "BenutzerService");
            return false;
        }
    }
}
