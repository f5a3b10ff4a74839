/*
 * Saves manually maintained articles for a customer. Speichere first rejects missing input and
 * then checks the customer by GLN and number. It builds a ServerParameter from the checked
 * customer number and passes it, together with the checker's customer number, GLN and the
 * articles, to the article store. Each rejection ends the call silently for the caller; only null
 * input and a failed customer check are logged.
 */
using ElvoNex;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;
using System.Collections.Generic;
using System.Linq;
using Implementationen.WebService;
using Implementationen.WebService.ExportManuelleArtikel;

namespace IposWebService
{
    public class ManuelleArtikelExportService : ServiceBasis,
                                                IManuelleArtikelExportService
    {
        private IKundenPruefer _KundenPruefer;
        private IManuelleArtikelSpeicherer _ManuelleArtikelSpeicherer;
        private ServerParameter _ServerParameter;

        /// <summary>
        /// Called after the base constructor has already created default collaborators; these
        /// arguments replace them.
        /// </summary>
        public ManuelleArtikelExportService(IKundenPruefer kundenPruefer,
                                            IManuelleArtikelSpeicherer manuelleArtikelSpeicherer)
        {
            _KundenPruefer = kundenPruefer;
            _ManuelleArtikelSpeicherer = manuelleArtikelSpeicherer;
        }

        public ManuelleArtikelExportService()
        {
        }

        protected override void _ErzeugeImplementationen()
        {
            _KundenPruefer = new KundenPruefer();
            _ManuelleArtikelSpeicherer = new ManuelleArtikelSpeicherer();
        }

        public void Speichere(WebServiceParameter webServiceParameter,
                              IList<ManuellerArtikel> artikel)
        {
            // An empty article list also stops here, but unlike null input it writes no log entry.
            if (!_PruefeParameter(webServiceParameter, artikel))
            {
                return;
            }

            if (!_KundenPruefer.PruefeKunden(webServiceParameter.KundenGln,
                                             webServiceParameter.KundenNr))
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Information, _KundenPruefer.Fehler, "", "IPOS");
                return;
            }

            // Must run before _Speichere, which reads the ServerParameter field set here.
            _ErstelleServerParameter();

            _Speichere(artikel);
        }

        private bool _PruefeParameter(WebServiceParameter webServiceParameter,
                                      IList<ManuellerArtikel> artikel)
        {
            if (webServiceParameter == null)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Information, "WebServiceParameter ist null.", "", "IPOS");
                return false;
            }

            if (artikel == null)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Information, "Artikel sind null.", "", "IPOS");
                return false;
            }

            return artikel.Any();
        }

        private void _Speichere(IList<ManuellerArtikel> artikel)
        {
            // Customer number and GLN come from the checker after a successful check, not from the
            // request parameter.
            _ManuelleArtikelSpeicherer.Speichere(_ServerParameter,
                                                 _KundenPruefer.KundenNr,
                                                 _KundenPruefer.KundenGln,
                                                 artikel);
        }

        private void _ErstelleServerParameter()
        {
            // UserId is the checked customer number; Mandant is fixed to 1.
            _ServerParameter = new ServerParameter {Mandant = 1, UserId = _KundenPruefer.KundenNr};
        }
    }
}
