/*
 * Abstract base for the services. Its constructor first sets Anwendungsdaten.DbVerbindung to
 * EB_Basis and then calls the abstract _ErzeugeImplementationen. Each derived service therefore
 * creates its default collaborators before its own constructor body runs.
 */
using ElvoNex.Datenzugriff;

namespace IposWebService
{
    using System.ServiceModel;
    using System.ServiceModel.Activation;

    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public abstract class ServiceBasis
    {
        protected abstract void _ErzeugeImplementationen();

        protected ServiceBasis()
        {
            _SetzeDieDatenbankVerbindung();
            _ErzeugeImplementationen();
        }

        protected void _SetzeDieDatenbankVerbindung()
        {
            Anwendungsdaten.DbVerbindung = DatenbankVerbindung.EB_Basis;
        }
    }
}
