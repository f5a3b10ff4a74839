/*
 * Serves article, catalog, shop-window and range-code lookups for customers. Each public method
 * first calls _InitProperties, then fills the shared request fields (_Suchparameter, the three
 * flags and _Sortierung), which the private helpers read instead of taking arguments. Where a
 * customer check runs, it comes before any data access, because _ErstelleServerParameter and
 * _UbernimmDieEntschluesseltenKundenDatenZurueckInDieSuchParameter read the customer number, GLN
 * and contract flags that IKundenPruefer holds after PruefeKunden. A failed check gives an empty
 * array or empty object instead of an exception. The collaborators come either from the injecting
 * constructor or from the _ErzeugeImplementationen override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Verschluesselung = Implementationen.Verschluesselung;
using ElvoNex;

using GlobaleDefinitionen.WebService;
using GD = GlobaleDefinitionen;

using Implementationen.WebService;
using Implementationen.Verschluesselung;
using ElvoNex.Implementationen.WebService;

namespace IposWebService
{
    public class ArtikelService : ServiceBasis, IArtikelService
    {
        /// <summary>
        /// Collaborators that do the data access; they are assigned either by the injecting
        /// constructor or by _ErzeugeImplementationen.
        /// </summary>
        IAuswahlArtikelImplementation _AuswahlArtikelImplementation;
        IKatalogArtikelImplementation _KatalogArtikelImplementation;
        ISchaufensterArtikelImplementation _SchaufensterArtikelImplementation;
        ISortimentskennzeichenImplementation _SortimentskennzeichenImplementation;
        /// <summary>
        /// After a successful PruefeKunden, its KundenGln, KundenNr and contract flags are the
        /// values used for the query and as the server user id, rather than the raw request values.
        /// </summary>
        IKundenPruefer _KundenPruefer;
        IKatalogArtikelLader _KatalogArtikelLader;
        ICryptoProvider _CryptoProvider;
        IBestellNrVerkuerzer _BestellNrVerkuerzer;

        /// <summary>
        /// When true, _ErmittleAuswahlArtikelFuer calls HoleAlleFuerNurMemTab instead of
        /// HoleAlleFuer.
        /// </summary>
        private bool _NurmemTab;
        /// <summary>
        /// Copied into NurHerstellerSuche of the list search parameters; only the catalog paths set
        /// it to true.
        /// </summary>
        private bool _Nurhersteller;
        /// <summary>
        /// Copied into KeineDoppletenArtikel; only HoleArtikelSucheErgebnisFuer sets it to true.
        /// </summary>
        private bool _KeineDoppletenArtikel;
        /// <summary>
        /// Ordering string handed through to the implementations; empty means no explicit order,
        /// which NosFaehig searches require.
        /// </summary>
        private string _Sortierung;

        /// <summary>
        /// Request parameters of the current call; null after _InitProperties until a public method
        /// assigns them, and every helper dereferences them without a null check.
        /// </summary>
        private GD.WsArtikelListenSuchParameter _Suchparameter;

        public ArtikelService()
        {
        }

        /// <summary>
        /// Injection path: opens the database connection, stores the given collaborators, then
        /// clears the request state.
        /// </summary>
        public ArtikelService(IAuswahlArtikelImplementation auswahlArtikelImplementation, IKatalogArtikelImplementation katalogArtikelImplementation,
                              IKundenPruefer kundenPruefer, ISchaufensterArtikelImplementation schaufensterArtikelImplementation, IKatalogArtikelLader katalogArtikelLader,
                              ICryptoProvider cryptoProvider, IBestellNrVerkuerzer bestellNrVerkuerzer, ISortimentskennzeichenImplementation sortimentskennzeichenImplementation)
        {
            _SetzeDieDatenbankVerbindung();

            _AuswahlArtikelImplementation = auswahlArtikelImplementation;
            _KatalogArtikelImplementation = katalogArtikelImplementation;
            _KundenPruefer = kundenPruefer;
            _SchaufensterArtikelImplementation = schaufensterArtikelImplementation;
            _SortimentskennzeichenImplementation = sortimentskennzeichenImplementation;
            _KatalogArtikelLader = katalogArtikelLader;
            _CryptoProvider = cryptoProvider;
            _BestellNrVerkuerzer = bestellNrVerkuerzer;

            _InitProperties();
        }

        /// <summary>
        /// Returns the plain selection list in the caller's order, or an empty array if the
        /// customer check fails. suchparameter must not be null, because the customer check reads
        /// its GLN fields.
        /// </summary>
        public GlobaleDefinitionen.AuswahlArtikel[] GetArtikelAuswahlNachFilterUndSortierung(GD.WsArtikelListenSuchParameter suchparameter, string sortierung)
        {
            // bei Suche über Verfügbarkeit in der Nos Datenbank das Ergebnis nicht Sortieren, weil sonst der Date des Interfaces überschrieben wird und 
            // die Datensätze nicht in der Reihenfolge sind _wie_ sie verfügbar sind, die ist zwingend erforderlich.
            if (suchparameter != null && suchparameter.NosFaehig == true)
            {
                sortierung = string.Empty;
            }
            
            // Runs after the sort override but does not undo it, because the local sortierung is
            // written into _Sortierung further down.
            _InitProperties();

            _Suchparameter = suchparameter;

            if (_IstKundenPruefungFehlgeschlagen())
            {
                return new GD.AuswahlArtikel[0];
            }

            _NurmemTab = false;
            _Nurhersteller = false;
            _KeineDoppletenArtikel = false;
            _Sortierung = sortierung;

            return _ErmittleAuswahlArtikelFuer();
        }

        /// <summary>
        /// Catalog selection without the mem-tab restriction; the flags and the fixed order are set
        /// in _GetArtikelAuswahlFuerKatalog.
        /// </summary>
        public GD.AuswahlArtikel[] GetArtikelAuswahlNachFilterUndSortierungFuerKatalog(GD.WsArtikelListenSuchParameter suchparameter)
        {
            _InitProperties();

            _Suchparameter = suchparameter;
            _NurmemTab = false;

            return _GetArtikelAuswahlFuerKatalog();
        }

        /// <summary>
        /// Same catalog selection, but restricted to the mem-tab query. The resulting list, which
        /// is empty if the customer check failed, is handed to the loader to build a single
        /// KatalogArtikel.
        /// </summary>
        public GlobaleDefinitionen.WebService.KatalogArtikel GetKatalogArtikelNachFilterFuerKatalog(GD.WsArtikelListenSuchParameter suchparameter)
        {
            _InitProperties();

            _Suchparameter = suchparameter;
            _NurmemTab = true;

            GD.AuswahlArtikel[] artikelAuswahlListe = _GetArtikelAuswahlFuerKatalog();

            GD.ServerParameter serverParameter =  _ErstelleServerParameter();
            GlobaleDefinitionen.WebService.KatalogArtikel artikel = _KatalogArtikelLader.ErmittelKatalogArtikelFuer(serverParameter, artikelAuswahlListe, suchparameter);

            return artikel;
        }

        /// <summary>
        /// Builds the search parameters from the customer identifiers alone, so only the customer
        /// check and the key lookup in _ErmittleKatalogArtikelFuer apply.
        /// </summary>
        public GlobaleDefinitionen.WebService.KatalogArtikel[] GetKatalogArtikel(string iln, string kunde, string liefGln, string countryId, KatalogArtikelSchluessel[] schluesselliste)
        {
            _InitProperties();

            _Suchparameter = new GD.WsArtikelListenSuchParameter()
            {
                KundenGln = iln,
                KundenNr = kunde,
                LiefHerstGln = liefGln
            };

            return _ErmittleKatalogArtikelFuer(countryId, schluesselliste);
        }

        /// <summary>
        /// Same as GetKatalogArtikel, but the customer identifiers come from webServiceParameter,
        /// which must not be null.
        /// </summary>
        public GlobaleDefinitionen.WebService.KatalogArtikel[] HoleKatalogArtikel(GlobaleDefinitionen.WebService.WebServiceParameter webServiceParameter, string liefGln, string countryId, KatalogArtikelSchluessel[] schluesselliste)
        {
            _InitProperties();

            _Suchparameter = new GD.WsArtikelListenSuchParameter()
            {
                KundenGln = webServiceParameter.KundenGln,
                KundenNr = webServiceParameter.KundenNr,
                LiefHerstGln = liefGln
            };

            return _ErmittleKatalogArtikelFuer(countryId, schluesselliste);
        }

        /// <summary>
        /// Applies the same NosFaehig rule as GetArtikelAuswahlNachFilterUndSortierung, but clears
        /// the order only after it has been stored in _Sortierung.
        /// </summary>
        public GlobaleDefinitionen.WebService.KatalogArtikel HoleKatalogArtikelFuer(GD.WsArtikelListenSuchParameter suchparameter, string sortierung)
        {
            _InitProperties();

            _Suchparameter = suchparameter;

            _Sortierung = sortierung;
            if (_Suchparameter != null && _Suchparameter.NosFaehig == true)
            {
                _Sortierung = string.Empty;
            }

            return _HoleKatalogArtikelFuer();
            
        }

        public GD.SchaufensterArtikelImport HoleSchaufensterArtikelImport(string iln, string kunde, DateTime datum)
        {
            _InitProperties();
            return _HoleSchaufensterArtikelImport(iln, kunde, datum);
        }

        /// <summary>
        /// Reads the customer from webServiceParameter and shares the import path with
        /// HoleSchaufensterArtikelImport.
        /// </summary>
        public GD.SchaufensterArtikelImport HoleSchaufensterArtikel(GD.WebService.WebServiceParameter webServiceParameter, DateTime datum)
        {
            _InitProperties();
            return _HoleSchaufensterArtikelImport(webServiceParameter.KundenGln, webServiceParameter.KundenNr, datum);
        }

        /// <summary>
        /// Takes no customer, so no customer check runs on this path.
        /// </summary>
        public GD.WebService.StkzEan[] HoleNeueSortimentskennzeichenFuer(DateTime datum)
        {
            _InitProperties();
            return _HoleNeueSortimentskennzeichenFuer(datum);
        }

        
        /// <summary>
        /// Resolves a search into one of four outcomes: customer not allowed, nothing found,
        /// several candidates returned as a list, or exactly one hit loaded in full as a
        /// KatalogArtikel. Only the last outcome costs a second query. For example, a single hit
        /// gives a key built from its ArtikelKey and KatalogKey, which HoleKatalogArtikel then
        /// loads.
        /// </summary>
        public ArtikelSucheErgebnis HoleArtikelSucheErgebnisFuer(GD.WsArtikelListenSuchParameter suchparameter)
        {
            _InitProperties();

            _Suchparameter = suchparameter;
                        
            if (_IstKundenPruefungFehlgeschlagen())
            {
                ArtikelSucheErgebnis nichtErlaubt = new ArtikelSucheErgebnis();
                nichtErlaubt.KundeNichtErlaubt = true;
                return nichtErlaubt;
            }

            _NurmemTab = false;
            _Nurhersteller = false;
            // This is the only path that asks the query to suppress duplicate articles, so that
            // one article counts as one unique hit.
            _KeineDoppletenArtikel = true;

            _Sortierung = "1, zast_verfuegbar_bis DESC, zast_key_wkat DESC";

            // If nothing matches, the lookup retries with a shortened order number (see
            // _SucheNachBestellNrOhneAusfuehrung).
            GD.AuswahlArtikel[] auswahlArtikelListe = _ErmittleEindeutigeAuswahlArtikelFuer();
            
            // Also covers the null that the order-number fallback returns when a retry is
            // pointless.
            if (_KeineElementeIn(auswahlArtikelListe))
            {
                ArtikelSucheErgebnis keinArtikelErgebnis = new ArtikelSucheErgebnis();
                keinArtikelErgebnis.KeinDatenGefunden = true;
                return keinArtikelErgebnis;
            }

            if (auswahlArtikelListe.Count() > 1)
            {
                ArtikelSucheErgebnis mehrereArtikelErgebnis = new ArtikelSucheErgebnis();
                mehrereArtikelErgebnis.AuswahlArtikelListe = auswahlArtikelListe.ToList();
                return mehrereArtikelErgebnis;
            }

            KatalogArtikelSchluessel artikelSchluessel = new KatalogArtikelSchluessel
            {
                ArtikelKey = auswahlArtikelListe[0].ArtikelKey,
                KatalogKey = auswahlArtikelListe[0].KatalogKey
            };

            GD.ServerParameter serverParameter = _ErstelleServerParameter();
            GlobaleDefinitionen.WebService.KatalogArtikel artikel = _KatalogArtikelImplementation.HoleKatalogArtikel(serverParameter, artikelSchluessel);

            ArtikelSucheErgebnis artikelGefundenErgebnis = new ArtikelSucheErgebnis();
            artikelGefundenErgebnis.KatalogArtikel = artikel;
            return artikelGefundenErgebnis;
        }

        /// <summary>
        /// abdatum arrives encrypted and is logged in that form. It is decrypted only after the
        /// customer check has passed, and the plain string goes to the implementation unparsed.
        /// </summary>
        public GlobaleDefinitionen.WebService.KatalogArtikelSchluessel[] HoleGeaenderteKatalogArtikel(string kundenGln, string kundenNr, string abdatum)
        {
            _InitProperties();

            string eingabewertlog = string.Format("HoleGeaenderteKatalogArtikel: {0}, {1}, {2}", kundenGln, kundenNr, abdatum);
            LogSchreiber.SchreibeLogEintrag(ElvoNex.LogLevel.DETAIL, eingabewertlog, "---", "IPOS", null);

            _Suchparameter = new GD.WsArtikelListenSuchParameter()
            {
                KundenGln = kundenGln,
                KundenNr = kundenNr
            };

            if (_IstKundenPruefungFehlgeschlagen())
            {
                return new GlobaleDefinitionen.WebService.KatalogArtikelSchluessel[0];
            }

            abdatum = _CryptoProvider.Decrypt(abdatum);

            return _AuswahlArtikelImplementation.HoleGeaenderteKatalogArtikel(abdatum);
        }

        /// <summary>
        /// Default wiring. The catalog implementation must be created before the loader, because
        /// the loader receives that same instance.
        /// </summary>
        protected override void _ErzeugeImplementationen()
        {
            _AuswahlArtikelImplementation = new AuswahlArtikelImplementation();
            _KatalogArtikelImplementation = new KatalogArtikelImplementation();
            _KundenPruefer = new KundenPruefer();
            _SchaufensterArtikelImplementation = new SchaufensterArtikelImplementation();
            _KatalogArtikelLader = new KatalogArtikelLader(_KatalogArtikelImplementation);
            _CryptoProvider = new ElvoNexCryptoProvider();
            _BestellNrVerkuerzer = new BestellNrVerkuerzer();
            _SortimentskennzeichenImplementation = new SortimentskennzeichenImplementation();
        }

        /// <summary>
        /// A failed check gives an empty import, and an exception is logged and gives null. An
        /// exception that happens after ergebnis is assigned, for example in the count log when
        /// ArtikelListe is null, still returns that assigned result.
        /// </summary>
        private GD.SchaufensterArtikelImport _HoleSchaufensterArtikelImport(string iln, string kunde, DateTime datum)
        {
            GD.SchaufensterArtikelImport ergebnis = null;
            try
            {
                string eingabewertlog = string.Format("HoleSchaufensterArtikelImport: {0}, {1}, {2}", iln, kunde, datum.ToString(System.Globalization.CultureInfo.InvariantCulture));
                LogSchreiber.SchreibeLogEintrag(ElvoNex.LogLevel.DETAIL, eingabewertlog, "---", "IPOS", null);

                // The public shop-window methods do not set the search parameters, so they are
                // built here so that the customer check has something to read.
                _Suchparameter = new GD.WsArtikelListenSuchParameter()
                {
                    KundenGln = iln,
                    KundenNr = kunde
                };

                if (_IstKundenPruefungFehlgeschlagen())
                {
                    return new GD.SchaufensterArtikelImport();
                }

                ergebnis = _SchaufensterArtikelImplementation.HoleAlleFuer(_ErstelleServerParameter(), datum);

                LogSchreiber.SchreibeLogEintrag(ElvoNex.LogLevel.DETAIL, "HoleSchaufensterArtikelImport: " + ergebnis.ArtikelListe.Count, "---", "IPOS", null);
            }
            catch (Exception exc)
            {
                LogSchreiber.SchreibeException(exc, _KundenPruefer.KundenNr, "IPOS");
            }

            return ergebnis;
        }

        /// <summary>
        /// Rejects dates older than two months plus one hour before now. For example, two months
        /// and two hours ago gives an empty array, while two months and thirty minutes ago is
        /// queried. Returns null if an exception occurs.
        /// </summary>
        private GlobaleDefinitionen.WebService.StkzEan[] _HoleNeueSortimentskennzeichenFuer(DateTime datum)
        {
            try
            {
                string eingabewertlog = string.Format("HoleNeueSortimentskennzeichenFuer: {0}", datum.ToString(System.Globalization.CultureInfo.InvariantCulture));
                LogSchreiber.SchreibeLogEintrag(ElvoNex.LogLevel.DETAIL, eingabewertlog, "---", "IPOS", null);

                DateTime now = Implementationen.DatumsBereitsteller.Jetzt();
                if (datum < now.AddMonths(-2).AddHours(-1))
                {
                    LogSchreiber.SchreibeLogEintrag(ElvoNex.LogLevel.FEHLER, "Datum liegt außerhalb der letzten zwei Monate!", "---", "IPOS", null);
                    return new GlobaleDefinitionen.WebService.StkzEan[0];
                }
                // Runs with a fixed user id and no customer check, because no customer is known on
                // this path.
                var artikelListe = _SortimentskennzeichenImplementation.HoleNeueSortimentskennzeichen(new GD.ServerParameter { UserId = "NoUser" }, datum);

                LogSchreiber.SchreibeLogEintrag(ElvoNex.LogLevel.DETAIL, "HoleNeueSortimentskennzeichenFuer: Anzahl neuer Sortimentskennzeichen: " + artikelListe.Length, "---", "IPOS", null);

                return artikelListe;
            }
            catch (Exception exc)
            {
                LogSchreiber.SchreibeException(exc, _KundenPruefer.KundenNr, "IPOS");
            }
            return null;
        }
        /// <summary>
        /// Loads one catalog article using the stored order. Eanliste must not be null, because
        /// string.Join in the log message throws on a null argument.
        /// </summary>
        private GD.WebService.KatalogArtikel _HoleKatalogArtikelFuer()
        {
            string eingabewertlog = string.Format("HoleKatalogArtikelFuer: KundenIln: {0}, KundenNr: {1}, LiefHerstGln: {2}, Katalog: {3}, CountryId: {4}, NosFäehig: {5}, EanListe: {6}",
                                                  _Suchparameter.KundenIln, _Suchparameter.KundenNr, _Suchparameter.LiefHerstGln, _Suchparameter.Katalog, _Suchparameter.CountryId, _Suchparameter.NosFaehig, string.Join("/", _Suchparameter.Eanliste));

            LogSchreiber.SchreibeLogEintrag(ElvoNex.LogLevel.ECC, eingabewertlog, "---", "IPOS", null);

            if (_IstKundenPruefungFehlgeschlagen())
            {
                return new GlobaleDefinitionen.WebService.KatalogArtikel();
            }

            // Only the side effect on _Suchparameter is used here; the returned list parameters
            // are discarded.
            _UbernimmDieEntschluesseltenKundenDatenZurueckInDieSuchParameter();

            return _KatalogArtikelImplementation.HoleFuer(_ErstelleServerParameter(), _Suchparameter, _Sortierung);
        }

        /// <summary>
        /// schluesselliste must hold at least one key, because the log message reads element zero
        /// before the customer check runs. The query uses the checked GLN and number from the
        /// checker, not the request values.
        /// </summary>
        private GD.WebService.KatalogArtikel[] _ErmittleKatalogArtikelFuer(string countryId, GD.WebService.KatalogArtikelSchluessel[] schluesselliste)
        {
            string eingabewertlog = string.Format("GetKatalogArtikel: {0}, {1}, {2}, {3}, {4}, {5}", _Suchparameter.KundenGln, _Suchparameter.KundenNr,
                                                                                                     _Suchparameter.LiefHerstGln, countryId,
                                                                                                     schluesselliste[0].KatalogKey, schluesselliste[0].ArtikelKey);
            LogSchreiber.SchreibeLogEintrag(ElvoNex.LogLevel.DETAIL, eingabewertlog, "---", "IPOS", null);

            if (_IstKundenPruefungFehlgeschlagen())
            {
                return new GD.WebService.KatalogArtikel[0];
            }

            GD.WebService.KatalogArtikel[] artikelListe = _KatalogArtikelImplementation.HoleAlleFuer(_ErstelleServerParameter(), _KundenPruefer.KundenGln, 
                                                                                                     _KundenPruefer.KundenNr , _Suchparameter.LiefHerstGln,
                                                                                                     countryId, schluesselliste);

            LogSchreiber.SchreibeLogEintrag(ElvoNex.LogLevel.DETAIL, "GetKatalogArtikel: " + artikelListe.Length, "---", "IPOS", null);

            return artikelListe;
        }

        /// <summary>
        /// Falls back to a single retry with a shortened order number when the first query finds
        /// nothing.
        /// </summary>
        private GD.AuswahlArtikel[] _ErmittleEindeutigeAuswahlArtikelFuer()
        {
            GD.AuswahlArtikel[] artikelListe = _ErmittleAuswahlArtikelFuer();

            if (_KeineElementeIn(artikelListe))
            {
                // keine Ausgabe, vieleicht war die BestellNr schlecht, versuche BestellNrOhneAusfuehrung
                return _SucheNachBestellNrOhneAusfuehrung(); 
            }

            return artikelListe;
        }

        /// <summary>
        /// Returns null when no order number was given, or when shortening leaves it unchanged,
        /// because searching again would repeat the same query. Otherwise the shortened number
        /// stays in _Suchparameter.BestNr for the rest of this call.
        /// </summary>
        private GD.AuswahlArtikel[] _SucheNachBestellNrOhneAusfuehrung()
        {
            if (_WurdeNichtUeberBestellNrGesucht())
            {
                return null;
            }

            // die BestellNr wird verkürzt und damit erneut gesucht
            string bestNrKopie = string.Copy(_Suchparameter.BestNr);
            _Suchparameter.BestNr = _BestellNrVerkuerzer.KuerzeBestNr(bestNrKopie);
            if (bestNrKopie.Equals(_Suchparameter.BestNr))
            {
                return null; // keine Veränderung, nochmal suchen bringt nichts
            }

            return _ErmittleAuswahlArtikelFuer();
        }

        private bool _WurdeNichtUeberBestellNrGesucht()
        {
            return string.IsNullOrEmpty(_Suchparameter.BestNr);
        }

        /// <summary>
        /// Builds the list parameters from the checked customer data and the current flags, then
        /// picks the mem-tab or the normal query.
        /// </summary>
        private GD.AuswahlArtikel[] _ErmittleAuswahlArtikelFuer()
        {
            string eingabewertlog = string.Format("GetArtikelAuswahlNachFilter: ILN {0}, Nr {1}, BestNr {2}, LiefGln {3}, Katalog {4}, Land {5}, Trademark {6}, SaisBez {7}, LetzteAenderung {8}, Ausfuehrung {9}",
                                                  _Suchparameter.KundenIln, _Suchparameter.KundenNr, _Suchparameter.BestNr, _Suchparameter.LiefHerstGln, _Suchparameter.Katalog, _Suchparameter.CountryId, _Suchparameter.HandelsmarkenBez,
                                                  _Suchparameter.Saisonbezeichnung, _Suchparameter.LetzteArtikelAenderung, _Suchparameter.Ausfuehrung );

            LogSchreiber.SchreibeLogEintrag(ElvoNex.LogLevel.DETAIL, eingabewertlog, "---", "IPOS", null);

            GD.KatalogArtikelListenSuchParameter artikelListenSuchParameter = _UbernimmDieEntschluesseltenKundenDatenZurueckInDieSuchParameter();

            artikelListenSuchParameter.NurHerstellerSuche = _Nurhersteller;
            artikelListenSuchParameter.KeineDoppletenArtikel = _KeineDoppletenArtikel;

            if (_NurmemTab == false)
            {
                return _AuswahlArtikelImplementation.HoleAlleFuer(artikelListenSuchParameter, _Sortierung);
            }

            return _AuswahlArtikelImplementation.HoleAlleFuerNurMemTab(artikelListenSuchParameter, _Sortierung);
        }

        /// <summary>
        /// Writes the checked customer values over the request values, then copies them into a new
        /// list-parameter object. KundenLieferantenErgaenzungNutzen is taken straight from the
        /// checker after the copy.
        /// </summary>
        private GD.KatalogArtikelListenSuchParameter _UbernimmDieEntschluesseltenKundenDatenZurueckInDieSuchParameter()
        {
            _Suchparameter.KundenIln = _KundenPruefer.KundenGln;
            _Suchparameter.KundenNr = _KundenPruefer.KundenNr;
            _Suchparameter.KundeHatEccVertrag = _KundenPruefer.HatEccVertrag;
            _Suchparameter.KundeIstSabu = _KundenPruefer.IstSabu;
            _Suchparameter.KundeNutztBte = _KundenPruefer.NutztBte;

            GD.KatalogArtikelListenSuchParameter artikelListenSuchParameter = new GD.KatalogArtikelListenSuchParameter();
            artikelListenSuchParameter.UbernehmeAus(_Suchparameter);
            artikelListenSuchParameter.KundenLieferantenErgaenzungNutzen = _KundenPruefer.KundenLieferantenErgaenzungNutzen;
            return artikelListenSuchParameter;
        }

        /// <summary>
        /// Returns true on failure. Without a supplier GLN the customer is checked by GLN and
        /// number; with one, the supplier GLN is checked too. Either failure logs the checker's
        /// error text.
        /// </summary>
        private bool _IstKundenPruefungFehlgeschlagen()
        {
            if (string.IsNullOrEmpty(_Suchparameter.LiefHerstGln))
            {
                if (_KundenPruefer.PruefeKunden(_Suchparameter.KundenGln, _Suchparameter.KundenNr) == false)
                {
                    LogSchreiber.SchreibeLogEintrag(ElvoNex.LogLevel.DETAIL, _KundenPruefer.Fehler, "", "IPOS", null);
                    return true;
                }
            }
            else
            {
                if (_KundenPruefer.PruefeKunden(_Suchparameter.KundenGln, _Suchparameter.KundenNr, _Suchparameter.LiefHerstGln) == false)
                {
                    LogSchreiber.SchreibeLogEintrag(ElvoNex.LogLevel.DETAIL, _KundenPruefer.Fehler, "", "IPOS", null);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The user id is the customer number confirmed by the checker, so this is only meaningful
        /// after a passed check.
        /// </summary>
        private GD.ServerParameter _ErstelleServerParameter()
        {
            return new GD.ServerParameter() { UserId = _KundenPruefer.KundenNr };
        }

        /// <summary>
        /// Manufacturer-only search with availability ordering. If a non-blank catalog gives no
        /// hits, the catalog is cleared and the search runs once more across all catalogs.
        /// </summary>
        private GD.AuswahlArtikel[] _GetArtikelAuswahlFuerKatalog()
        {
            if (_IstKundenPruefungFehlgeschlagen())
            {
                return new GD.AuswahlArtikel[0];
            }

            _Nurhersteller = true;
            _KeineDoppletenArtikel = false;
            _Sortierung = "1, zast_verfuegbar_bis DESC, zast_key_wkat DESC";

            GD.AuswahlArtikel[] auswahlArtikelListe = _ErmittleAuswahlArtikelFuer();

            if (_GibtEsAuswahlArtikelOderWurdeKeinKatalogUebergeben(auswahlArtikelListe))
            {
                return auswahlArtikelListe;
            }

            // alternativer Weg, update (28.06.2013)
            _Suchparameter.Katalog = string.Empty;

            return _ErmittleAuswahlArtikelFuer();
        }

        /// <summary>
        /// True when there are hits, or when no catalog was given, because in that case clearing
        /// the catalog would repeat the same search.
        /// </summary>
        private bool _GibtEsAuswahlArtikelOderWurdeKeinKatalogUebergeben(GD.AuswahlArtikel[] auswahlArtikelListe)
        {
            return (_KeineElementeIn(auswahlArtikelListe) == false || string.IsNullOrWhiteSpace(_Suchparameter.Katalog));
        }

        /// <summary>
        /// A null list, an empty list, or a list whose first entry is null all count as empty.
        /// </summary>
        private bool _KeineElementeIn(IList<GD.AuswahlArtikel> auswahlArtikelListe)
        {
            return (auswahlArtikelListe == null || auswahlArtikelListe.Any() == false || auswahlArtikelListe[0] == null);
        }

        /// <summary>
        /// Clears all per-call state so that nothing carries over from a previous request on this
        /// instance.
        /// </summary>
        private void _InitProperties()
        {
            _NurmemTab = false;
            _Nurhersteller = false;
            _KeineDoppletenArtikel = false;
            _Sortierung = string.Empty;

            _Suchparameter = null;
        }
    }
}
