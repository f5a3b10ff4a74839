/*
 * Answers supplier searches and supplier lookups by key for a checked customer, collecting the
 * outcome in one LieferantenErgebnis held in a field. Each public call first replaces that result
 * object and then runs the customer check. A failed check fills in an error code and the checker's
 * message. Only after a passed check are Suchergebnis or Lieferanten filled. Exceptions from these
 * data calls become an Ausnahme code with the exception text instead of being thrown.
 */
using System;
using System.Linq;
using ElvoNex;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;
using Implementationen.WebService;

namespace IposWebService
{
    public class LieferantenService : ServiceBasis, ILieferantenService
    {
        private IKundenPruefer _KundenPruefer;
        private ISucheLieferantenService _SucheLieferantenImplementation;
        private IWsLieferantenService _WsLieferantenImplementation;

        /// <summary>
        /// Shared by the private helpers of one call and reset by _InitialisiereErgebnis at the
        /// start of each public call, so nothing from an earlier call remains in it.
        /// </summary>
        private LieferantenErgebnis _Ergebnis;

        public LieferantenService()
        {
        }

        public LieferantenService(IKundenPruefer kundenPruefer,
                                  ISucheLieferantenService sucheLieferantenImplementation,
                                  IWsLieferantenService wsLieferantenImplementation)
        {
            _SetzeDieDatenbankVerbindung();

            _KundenPruefer = kundenPruefer;
            _SucheLieferantenImplementation = sucheLieferantenImplementation;
            _WsLieferantenImplementation = wsLieferantenImplementation;
        }

        protected override void _ErzeugeImplementationen()
        {
            _KundenPruefer = new KundenPruefer();
            _SucheLieferantenImplementation = new SucheLieferantenImplementation();
            _WsLieferantenImplementation = new WsLieferantenImplementation();
        }

        /// <summary>
        /// Logs and rethrows anything that escapes _SucheLieferanten. Errors from the search itself
        /// are already caught in _ErmittleSuchErgebnis, so this mainly covers the result setup and
        /// the customer check. HoleLieferanten has no such wrapper.
        /// </summary>
        public LieferantenErgebnis SucheLieferanten(LieferantenSuchParameter suchparameter)
        {
            try
            {
                return _SucheLieferanten(suchparameter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, "WS", "IPOS");
                throw;
            }
        }

        private LieferantenErgebnis _SucheLieferanten(LieferantenSuchParameter suchparameter)
        {
            _InitialisiereErgebnis();

            if (!_PruefeKunden(suchparameter))
            {
                return _Ergebnis;
            }

            _ErmittleSuchErgebnis(suchparameter);

            return _Ergebnis;
        }

        public LieferantenErgebnis HoleLieferanten(LieferantenSuchParameter suchparameter)
        {
            _InitialisiereErgebnis();

            if (!_PruefeKunden(suchparameter))
            {
                return _Ergebnis;
            }

            _ErmittleLieferanten(suchparameter);

            return _Ergebnis;
        }

        private void _InitialisiereErgebnis()
        {
            _Ergebnis = new LieferantenErgebnis();
        }

        /// <summary>
        /// Takes the common ISuchParameter so both lookups can use it; on failure it records Fehler
        /// and the checker's message in the current result.
        /// </summary>
        private bool _PruefeKunden(ISuchParameter suchParameter)
        {
            if (_KundenPruefer.PruefeKunden(suchParameter.KundenGln,
                                            suchParameter.KundenNr))
            {
                return true;
            }

            _Ergebnis.ErgebnisCode = ErgebnisCodes.Fehler;
            _Ergebnis.ErgebnisText = _KundenPruefer.Fehler;
            return false;
        }

        private void _ErmittleSuchErgebnis(LieferantenSuchParameter suchParameter)
        {
            try
            {
                // ToList runs inside the try, so errors raised while the sequence is enumerated
                // are caught and recorded here instead of surfacing later.
                _Ergebnis.Suchergebnis = _SucheLieferantenImplementation.HoleFuer(suchParameter).ToList();
            }
            catch (Exception ex)
            {
                _Ergebnis.ErgebnisCode = ErgebnisCodes.Ausnahme;
                _Ergebnis.ErgebnisText = ex.ToString();
            }
        }

        private void _ErmittleLieferanten(LieferantenSuchParameter suchParameter)
        {
            try
            {
                _Ergebnis.Lieferanten = _WsLieferantenImplementation.HoleFuer(suchParameter.WlieKeys).ToList();
            }
            catch (Exception ex)
            {
                _Ergebnis.ErgebnisCode = ErgebnisCodes.Ausnahme;
                _Ergebnis.ErgebnisText = ex.ToString();
            }
        }
    }
}
