/*
 * Encrypts UTF-8 text to Base64 with TripleDES and decrypts it back. The key is the MD5 hash of a
 * key string, and when an IV string is given the IV is the first 8 bytes of that string's MD5
 * hash. Both methods build a fresh configured instance through Create and dispose of it, so the
 * two sides must pass the same key and iv strings.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Shared.Core.EncryptionUtils
{
    /// <summary>3DES with a key hashed (MD5) from a text key; ECB, or CBC when an IV text is given; Base64 text.</summary>
    public static class TripleDesEncryption
    {
        public static string Encrypt(string key, string data, string iv = null)
        {
            // Only null returns null; an empty string still encrypts to one 8-byte PKCS7 padding
            // block, which is 12 Base64 characters.
            if (data == null)
            {
                return null;
            }

            using (var des = Create(key, iv))
            {
                var bytes = Encoding.UTF8.GetBytes(data);
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        public static string Decrypt(string key, string data, string iv = null)
        {
            // Null or empty input comes back unchanged; text that is not Base64 makes
            // Convert.FromBase64String throw.
            if (string.IsNullOrEmpty(data))
            {
                return data;
            }

            using (var des = Create(key, iv))
            {
                var bytes = Convert.FromBase64String(data);
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        private static TripleDES Create(string key, string iv)
        {
            var des = TripleDES.Create();
            // MD5 yields 16 bytes, a key length TripleDES accepts; a null key is handled like an
            // empty key string.
            des.Key = MD5.HashData(Encoding.UTF8.GetBytes(key ?? string.Empty));
            des.Padding = PaddingMode.PKCS7;
            if (string.IsNullOrEmpty(iv))
            {
                des.Mode = CipherMode.ECB;
            }
            else
            {
                des.Mode = CipherMode.CBC;
                // TripleDES has an 8-byte block, so only the first 8 of MD5's 16 bytes become the
                // IV.
                var ivBytes = new byte[8];
                Array.Copy(MD5.HashData(Encoding.UTF8.GetBytes(iv)), ivBytes, 8);
                des.IV = ivBytes;
            }

            return des;
        }
    }
}
