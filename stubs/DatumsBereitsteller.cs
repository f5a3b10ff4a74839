// Stand-in for the maker's Implementationen library: the clock.
using System;

namespace Implementationen
{
    public static class DatumsBereitsteller
    {
        public static DateTime Jetzt()
        {
            return DateTime.Now;
        }
    }
}
