/*
 * Encrypts strings with the Rijndael algorithm into Base64 text and decrypts them back, using
 * either a caller's key and IV or the static KEY and IV arrays. Encrypt writes the text through a
 * StreamWriter into a CryptoStream over a memory buffer. Decrypt reverses this by reading the
 * Base64-decoded bytes through a CryptoStream and a StreamReader, so both sides share the default
 * UTF-8 encoding and the algorithm's default mode and padding.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace JSON.GTA.Utilities
{
    public static class DESHelper
    {
        /// <summary>
        /// The parameterless overloads share these arrays, so text from Encrypt(string) needs
        /// Decrypt(string) or the same arrays to be read back.
        /// </summary>
        static readonly byte[] KEY = new byte[32];
        static readonly byte[] IV = new byte[16];

        public static string Encrypt(string plaintext)
        {
            return Encrypt(plaintext, KEY, IV);
        }

        public static string Encrypt(string plainText, byte[] key, byte[] iv)
        {
            byte[] encryptedBytes;

            // Empty plain text is rejected, so this method never returns ciphertext for an empty
            // string.
            if ((plainText == null) || (plainText.Length <= 0))
                throw new ArgumentNullException("plainText");

            if ((key == null) || (key.Length == 0))
                throw new ArgumentNullException("Key");

            if ((iv == null) || (iv.Length == 0))
                throw new ArgumentNullException("Key");
            
            using (Rijndael rijAlg = Rijndael.Create())
            {
                // Key and IV lengths must be ones that Rijndael accepts; other lengths throw when
                // assigned.
                rijAlg.Key = key;
                rijAlg.IV = iv;

                ICryptoTransform encryptor = rijAlg.CreateEncryptor(rijAlg.Key, rijAlg.IV);

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(plainText);
                        }

                        // The buffer is read only after the StreamWriter is disposed, which
                        // flushes it and makes the CryptoStream write the final padded block;
                        // reading earlier would lose the tail.
                        encryptedBytes = msEncrypt.ToArray();
                    }
                }
            }

            return Convert.ToBase64String(encryptedBytes);
        }

        public static string Decrypt(string cipher)
        {
            return Decrypt(cipher, KEY, IV);
        }

        public static string Decrypt(string cipherText, byte[] key, byte[] iv)
        {
            // Invalid Base64 throws FormatException before the argument checks below run.
            byte[] encryptedBytes = Convert.FromBase64String(cipherText);
            if ((encryptedBytes == null) || (encryptedBytes.Length == 0))
                throw new ArgumentNullException("cipherText");

            if ((key == null) || (key.Length == 0))
                throw new ArgumentNullException("Key");

            if ((iv == null) || (iv.Length == 0))
                throw new ArgumentNullException("Key");

            string decryptedText = null;
            using (Rijndael rijAlg = Rijndael.Create())
            {
                rijAlg.Key = key;
                rijAlg.IV = iv;

                ICryptoTransform decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);

                using (MemoryStream msDecrypt = new MemoryStream(encryptedBytes))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            decryptedText = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }

            return decryptedText;
        }
    }
}
