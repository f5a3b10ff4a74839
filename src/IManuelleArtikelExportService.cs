/*
 * WCF service contract with one operation that takes a WebServiceParameter and a list of
 * ManuellerArtikel and returns no data.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen.WebService;

namespace IposWebService
{
    [ServiceContract]
    public interface IManuelleArtikelExportService
    {
        [OperationContract]
        void Speichere(WebServiceParameter webServiceParameter, IList<ManuellerArtikel> artikel);
    }
}
