// Stand-in for the maker's crypto provider of the web service: Base64, AES-256-CBC with PKCS7, the key is
// the SHA-256 of the UTF-8 passphrase in appSettings "CryptoSchluessel", the IV 16 zero bytes.
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace Implementationen.Verschluesselung
{
    public interface ICryptoProvider
    {
        string Decrypt(string text);
    }
}

namespace ElvoNex.Implementationen.WebService
{
    public class ElvoNexCryptoProvider : global::Implementationen.Verschluesselung.ICryptoProvider
    {
        public string Decrypt(string text)
        {
            byte[] verschluesselt = Convert.FromBase64String(text);
            using (var sha = SHA256.Create())
            using (var aes = Aes.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["CryptoSchluessel"]));
                aes.IV = new byte[16];
                using (var entschluessler = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(entschluessler.TransformFinalBlock(verschluesselt, 0, verschluesselt.Length));
                }
            }
        }
    }
}
