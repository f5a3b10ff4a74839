/*
 * WCF contract with two operations. Speichere takes a WebServiceParameter and a
 * ManuellerArtikelBild and returns no data, and GetWebServiceBilder returns WebServiceBild entries
 * for a search parameter.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace IposWebService
{
    [ServiceContract]
    public interface IBildService
    {
        [OperationContract]
        void Speichere(WebServiceParameter parameter, ManuellerArtikelBild bild);

        [OperationContract]
        IList<WebServiceBild> GetWebServiceBilder(WsArtikelListenSuchParameter suchparameter);
    }
}
