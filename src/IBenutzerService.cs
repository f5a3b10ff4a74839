/*
 * WCF service contract with a single operation, which maps one LanvoroBenutzerAnlageParameter to a
 * list of LanvoroBenutzerStatus.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen.WebService;

namespace IposWebService
{
    [ServiceContract]
    public interface IBenutzerService
    {
        [OperationContract]
        List<LanvoroBenutzerStatus> LegeBenutzerFuerLanvoroAn(LanvoroBenutzerAnlageParameter benutzerParameter);
    }
}
