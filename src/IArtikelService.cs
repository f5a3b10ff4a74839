/*
 * WCF service contract for the article queries. Every method is marked as an operation, so
 * renaming one or changing its parameters changes the contract that existing clients were built
 * against. Several operations come in pairs that take the same lookup data but identify the
 * customer in different ways: either by two plain strings or by one WebServiceParameter.
 */
using System;
using System.ServiceModel;
using GlobaleDefinitionen.WebService;
using GD = GlobaleDefinitionen;

namespace IposWebService
{
    [ServiceContract]
    public interface IArtikelService
    {
        [OperationContract]
        GD.AuswahlArtikel[] GetArtikelAuswahlNachFilterUndSortierung(GD.WsArtikelListenSuchParameter suchparameter, string sortierung);

        [OperationContract]
        GD.AuswahlArtikel[] GetArtikelAuswahlNachFilterUndSortierungFuerKatalog(GD.WsArtikelListenSuchParameter suchparameter);

        [OperationContract]
        KatalogArtikel GetKatalogArtikelNachFilterFuerKatalog(GD.WsArtikelListenSuchParameter suchparameter);

        /// <summary>
        /// Takes the customer as the two strings iln and kunde. HoleKatalogArtikel below takes the
        /// same lookup data with a WebServiceParameter instead.
        /// </summary>
        [OperationContract]
        KatalogArtikel[] GetKatalogArtikel(string iln, string kunde, string liefGln, string countryId, KatalogArtikelSchluessel[] schluesselliste);

        [OperationContract]
        KatalogArtikel[] HoleKatalogArtikel(WebServiceParameter webServiceParameter, string liefGln, string countryId, KatalogArtikelSchluessel[] schluesselliste);

        [OperationContract]
        KatalogArtikel HoleKatalogArtikelFuer(GD.WsArtikelListenSuchParameter suchparameter, string sortierung);

        [OperationContract]
        GD.SchaufensterArtikelImport HoleSchaufensterArtikelImport(string iln, string kunde, DateTime datum);

        [OperationContract]
        GD.SchaufensterArtikelImport HoleSchaufensterArtikel(WebServiceParameter webServiceParameter, DateTime datum);

        [OperationContract]
        StkzEan[] HoleNeueSortimentskennzeichenFuer(DateTime datum);

        [OperationContract]
        ArtikelSucheErgebnis HoleArtikelSucheErgebnisFuer(GD.WsArtikelListenSuchParameter suchparameter);

        /// <summary>
        /// The start date arrives here as a string, not as a DateTime like the other date
        /// parameters of this contract.
        /// </summary>
        [OperationContract]
        KatalogArtikelSchluessel[] HoleGeaenderteKatalogArtikel(string kundenGln, string kundenNr, string abdatum);
    }
}
