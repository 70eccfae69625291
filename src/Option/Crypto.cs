using System;
using System.Security.Cryptography;
using System.Text;

namespace CyraTia.Option
{
    /// <summary>
    /// Encrypts stored passwords. Deterministic (Rijndael with key and IV hashed from the key),
    /// so equal texts give equal Base64 outputs.
    /// </summary>
    public class Crypto
    {
        public enum SymmProvEnum { Rijndael }

        /// <summary>Key the program encrypts passwords with.</summary>
        public readonly string KEY_CRYPTO = "PelraTo.Application";

        public Crypto(SymmProvEnum provider) { }

        /// <summary>An empty text stays empty, so a form can tell that nothing was typed.</summary>
        public string Encrypting(string text, string key)
        {
            if (string.IsNullOrEmpty(text)) return text;
            var bytes = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(Transform(key, true).TransformFinalBlock(bytes, 0, bytes.Length));
        }

        public string Decrypting(string text, string key)
        {
            if (string.IsNullOrEmpty(text)) return text;
            var bytes = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(Transform(key, false).TransformFinalBlock(bytes, 0, bytes.Length));
        }

        private static ICryptoTransform Transform(string key, bool encrypt)
        {
            var k = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(key));
            var iv = MD5.Create().ComputeHash(k);
            return encrypt ? Rijndael.Create().CreateEncryptor(k, iv) : Rijndael.Create().CreateDecryptor(k, iv);
        }
    }
}
