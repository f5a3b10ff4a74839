/*
 * Contract for shortening an order number before a retry search.
 */
namespace IposWebService
{
    public interface IBestellNrVerkuerzer
    {
        string KuerzeBestNr(string bestNr);
    }
}
