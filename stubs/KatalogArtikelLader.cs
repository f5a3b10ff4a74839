// Stand-in for the maker's catalogue article loader: the article of the first selection entry.
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public interface IKatalogArtikelLader
    {
        KatalogArtikel ErmittelKatalogArtikelFuer(ServerParameter serverParameter, AuswahlArtikel[] auswahlArtikelListe, WsArtikelListenSuchParameter suchparameter);
    }

    public class KatalogArtikelLader : IKatalogArtikelLader
    {
        private readonly IKatalogArtikelImplementation _KatalogArtikelImplementation;

        public KatalogArtikelLader(IKatalogArtikelImplementation katalogArtikelImplementation)
        {
            _KatalogArtikelImplementation = katalogArtikelImplementation;
        }

        public KatalogArtikel ErmittelKatalogArtikelFuer(ServerParameter serverParameter, AuswahlArtikel[] auswahlArtikelListe, WsArtikelListenSuchParameter suchparameter)
        {
            if (auswahlArtikelListe == null || auswahlArtikelListe.Length == 0)
            {
                return null;
            }

            var schluessel = new KatalogArtikelSchluessel { ArtikelKey = auswahlArtikelListe[0].ArtikelKey, KatalogKey = auswahlArtikelListe[0].KatalogKey };
            return _KatalogArtikelImplementation.HoleKatalogArtikel(serverParameter, schluessel);
        }
    }
}
