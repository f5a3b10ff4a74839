// Stand-in for the maker's Implementationen library: the separators inside an order number.
namespace Implementationen.WebService
{
    public static class BestellnummerSonderzeichen
    {
        public static readonly string[] Zeichen = { "-", "/", ".", " ", "_" };
    }
}
