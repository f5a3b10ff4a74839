/*
 * Checks user creation for Lanvoro: new names are created, others are reported with a message, and
 * nothing is created for a rejected customer or a foreign membership number.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen.WebService;
using Xunit;
using static IposWebService.Tests.Testdaten;

namespace IposWebService.Tests
{
    public class BenutzerServiceTests
    {
        /// <summary>
        /// Customer GLN and number go encrypted, the membership number in plain text.
        /// </summary>
        private static List<LanvoroBenutzerStatus> _LegeAn(string nr, string mitg, params string[] benutzer)
        {
            var parameter = new LanvoroBenutzerAnlageParameter
            {
                KundenIln = Verschluessele(EccKundeGln),
                KundenNr = Verschluessele(nr),
                KundenMitg = mitg,
                Benutzer = benutzer.ToList()
            };
            return new BenutzerService().LegeBenutzerFuerLanvoroAn(parameter);
        }

        [Fact]
        public void NeueBenutzerWerdenAngelegtVorhandeneNicht()
        {
            // M-501 with a trailing space is still accepted; anna is not created and gets a
            // message, while bernd is created.
            var status = _LegeAn(EccKundeNr, "M-501 ", "anna", "bernd");

            Assert.Equal(new[] { "anna:False", "bernd:True" }, status.Select(s => s.Benutzer + ":" + s.Angelegt));
            Assert.False(string.IsNullOrEmpty(status[0].Meldung));
        }

        [Theory]
        [InlineData(EccKundeNr, "M-502", "carla")]
        [InlineData(KundeNr, "M-501", "dora")]
        public void AbgewiesenerKundeOderFremdeMitgliedsnummerLegtNichtsAn(string nr, string mitg, string benutzer)
        {
            Assert.Empty(_LegeAn(nr, mitg, benutzer));
            // The second call creates the same user with valid data, showing the rejected call
            // stored nothing; each row uses its own name because the database persists across
            // tests.
            Assert.True(_LegeAn(EccKundeNr, "M-501", benutzer).Single().Angelegt);
        }
    }
}
