/*
 * WCF service contract whose two operations take the same LieferantenSuchParameter and return the
 * same LieferantenErgebnis type.
 */
using System.ServiceModel;
using GlobaleDefinitionen.WebService;

namespace IposWebService
{
    [ServiceContract]
    public interface ILieferantenService
    {
        [OperationContract]
        LieferantenErgebnis SucheLieferanten(LieferantenSuchParameter suchparameter);

        [OperationContract]
        LieferantenErgebnis HoleLieferanten(LieferantenSuchParameter suchparameter);
    }
}
