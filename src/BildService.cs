/*
 * Stores and lists images of manually exported articles, and both operations require a customer
 * check by GLN and customer number. Speichere hands the image to the image store only for a known
 * customer. GetWebServiceBilder asks the image-list implementation for the images of the given EAN
 * list and passes along whether the checker found an ECC contract.
 */
using System.Collections.Generic;
using ElvoNex;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;
using Implementationen.WebService;
using Implementationen.WebService.ExportManuelleArtikel;

namespace IposWebService
{
    public class BildService : ServiceBasis,
                               IBildService
    {
        private KundenPruefer _KundenPruefer;
        private IBildSpeicherer _BildSpeicherer;
        private IArtikelBildListenImplemantation _ArtikelBildListenImplemantation;

        public BildService()
        {
        }

        /// <summary>
        /// Runs after the base constructor, so these arguments replace the defaults from
        /// _ErzeugeImplementationen.
        /// </summary>
        public BildService(KundenPruefer kundenPruefer,
                           IBildSpeicherer bildSpeicherer,
                           IArtikelBildListenImplemantation artikelBildListenImplemantation)
        {
            _KundenPruefer = kundenPruefer;
            _BildSpeicherer = bildSpeicherer;
            _ArtikelBildListenImplemantation = artikelBildListenImplemantation;
        }

        protected override void _ErzeugeImplementationen()
        {
            _KundenPruefer = new KundenPruefer();
            _BildSpeicherer = new BildSpeicherer();
            _ArtikelBildListenImplemantation = new ArtikelBildListenImplemantation();
        }

        public void Speichere(WebServiceParameter parameter, ManuellerArtikelBild bild)
        {
            // An unknown customer is only logged; the call returns without saving and without
            // signalling the failure to the caller.
            if (!_KundenPruefer.PruefeKunden(parameter.KundenGln, parameter.KundenNr))
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Information, _KundenPruefer.Fehler, "", "IPOS");
                return;
            }

            _BildSpeicherer.Speichere(bild);
        }

        public IList<WebServiceBild> GetWebServiceBilder(WsArtikelListenSuchParameter suchparameter)
        {
            if (!_KundenPruefer.PruefeKunden(suchparameter.KundenGln, suchparameter.KundenNr))
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Information, _KundenPruefer.Fehler, "", "IPOS");
                return new List<WebServiceBild>();
            }

            // HatEccVertrag is read after PruefeKunden, so it reflects the customer just checked.
            return _ArtikelBildListenImplemantation.HoleBilder(_KundenPruefer.HatEccVertrag, suchparameter.Eanliste);
        }
    }
}
