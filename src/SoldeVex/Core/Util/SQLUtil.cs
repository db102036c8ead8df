using System;
using System.Security.Cryptography;
using System.Text;

namespace SoldeVex.PriveBex.Core.Util
{
    public static class SQLUtil
    {
        // Decrypts a payroll amount: Base64 of a 16-byte IV followed by the AES-256-CBC ciphertext,
        // keyed by the SHA-256 of the key text.
        public static string SDE(string Value, string Key)
        {
            byte[] data = Convert.FromBase64String(Value);
            using (Aes aes = Aes.Create())
            {
                aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(Key));
                return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
            }
        }
    }
}
