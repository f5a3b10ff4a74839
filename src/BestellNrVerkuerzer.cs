using System;
using Implementationen;
using Implementationen.WebService;

namespace IposWebService
{
    public class BestellNrVerkuerzer :
        IBestellNrVerkuerzer
    {
        private const byte _Mindestlaenge = 4;

        /// <summary>
        /// Null or whitespace-only input is returned as given, untrimmed. Any other input is
        /// trimmed first.
        /// </summary>
        public string KuerzeBestNr(string bestNr)
        {
            if (string.IsNullOrWhiteSpace(bestNr))
            {
                return bestNr;
            }

            var position = 0;
            var result = string.Copy(bestNr.Trim());

            // Finde von rechts anfangend die an weitester rechts stehende
            // Sonderzeichenposition. Ignoriere dabei Sonderzeichen, die 
            // an letzter Position stehen.
            foreach (var sonderZeichen in BestellnummerSonderzeichen.Zeichen)
            {
                // Searches everything except the last character, so a special character at the
                // very end is never a cut point.
                var sonderzeichenPosition = result.Substring(0, result.Length - 1).LastIndexOf(sonderZeichen, StringComparison.Ordinal);
                if (sonderzeichenPosition != (result.Length - 1))
                {
                    position = Math.Max(sonderzeichenPosition, position);
                }
            }

            // Kein Sonderzeichen gefunden oder zu weit links
            if ((position <= 0) || (position < _Mindestlaenge))
            {
                return result;
            }

            // Schneide alles, was rechts davon liegt weg.
            return result.Substring(0, position);
        }
    }
}
