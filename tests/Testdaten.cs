/*
 * Builds encrypted customer data for the service tests from two fixed customers; the assembly
 * attribute runs the tests one after another because all of them share one database file.
 */
using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IposWebService.Tests
{
    /// <summary>
    /// Customers of stubs/eb_basis.sql, encrypted as the callers send them. The first use starts the
    /// run on a fresh database.
    /// </summary>
    public static class Testdaten
    {
        /// <summary>
        /// The Ecc pair passes every check; KundeGln with KundeNr passes but gets no Ecc images,
        /// and cross pairings are rejected.
        /// </summary>
        public const string EccKundeGln = "4000000000001";
        public const string EccKundeNr = "10001";
        public const string KundeGln = "4000000000002";
        public const string KundeNr = "10002";

        static Testdaten()
        {
            // File.Delete does not throw on a missing file; this runs once per run, so data one
            // test stores stays there for later tests.
            File.Delete("eb_basis_test.db");
        }

        public static WsArtikelListenSuchParameter Suche(string gln = EccKundeGln, string nr = EccKundeNr)
        {
            return new WsArtikelListenSuchParameter { KundenGln = Verschluessele(gln), KundenNr = Verschluessele(nr) };
        }

        public static WebServiceParameter Kunde(string gln = EccKundeGln, string nr = EccKundeNr)
        {
            return new WebServiceParameter { KundenGln = Verschluessele(gln), KundenNr = Verschluessele(nr) };
        }

        public static string Verschluessele(string text)
        {
            using (var sha = SHA256.Create())
            using (var aes = Aes.Create())
            {
                // SHA-256 of the setting gives a 32-byte AES key.
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["CryptoSchluessel"]));
                // A zero IV makes equal texts encrypt to equal strings.
                aes.IV = new byte[16];
                byte[] klar = Encoding.UTF8.GetBytes(text);
                // PKCS7 padding fills whole 16-byte blocks: 10001 becomes 16 bytes, which is 24
                // Base64 characters.
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(klar, 0, klar.Length));
            }
        }
    }
}
