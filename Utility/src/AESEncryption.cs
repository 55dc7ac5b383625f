using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Utility
{

    /// <summary>
    /// All overloads derive the key from password, salt, hash name and iteration count. Text
    /// encrypted with one set of settings decrypts only with exactly the same set; any other set
    /// fails or yields garbage.
    /// </summary>
    public static class AESEncryption
    {
        // The default settings for using the method overloads with out parameters.
        private static string password = "PASSWORD_PLACEHOLDER";
        private static string salt = "SALT_PLACEHOLDER";
        private static string hashAlgorithm = "SHA1";
        private static int passwordIterations = 2;
        private static string initialVector = "IV_PLACEHOLDER16";
        private static int keySize = 256;

        // **************************************** ENCRYPT **********************************************
        /// <summary>
        /// Encrypts a UTF8 string plainText. This is easier to examine in a database and the modern hard drive and RAM are
        /// so much larger now, that space is no longer a factor.  Allocating the same size of byte to a string is just
        /// the best way to go anymore.
        /// </summary>
        /// <param name="PlainText">The string plainText which is to be encrypted.</param>
        /// <param name="Password">The Password.</param>
        /// <param name="Salt">The unique salt for your encryption. The salt should be at least 16 length or more for best security.</param>
        /// <param name="HashAlgorithm">The hash method to use.  For example MD5 or SHA1</param>
        /// <param name="PasswordIterations">The number of Hashing times.</param>
        /// <param name="InitialVector">The InitialVector must be 16 bytes for AES encryption. This is the starting block when encrypting or decrypting the data.
        /// You could static this.</param>
        /// <param name="KeySize">128, 192 or 256 for the length of the key generated.</param>
        /// <returns>Returns a base 64 encoded string of the cipher text.</returns>
        /// ///
        /// NOTE: the same settings must be used in the Decryption.
        public static string Encrypt(string PlainText)
        {
            // Uses the class defaults, so the output can be read back only by Decrypt(string) or
            // by the full overload given these same values.
            return Encrypt(PlainText, password, salt, hashAlgorithm, passwordIterations, initialVector, keySize);
        }
        public static string Encrypt(
            string PlainText, string Password, string Salt,
            string HashAlgorithm, int PasswordIterations,
            string InitialVector,
            int KeySize)
        {
            // Null and empty input both return "", and Decrypt maps "" back to "", so an empty
            // value round-trips without touching the cipher.
            if (string.IsNullOrEmpty(PlainText))
                return "";

            // ASCII bytes. The IV string must be 16 ASCII characters to give the 16-byte block CBC
            // needs. Non-ASCII characters each become '?', which changes the IV.
            byte[] initialVectorBytes = Encoding.ASCII.GetBytes(InitialVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(Salt);
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(PlainText);

            PasswordDeriveBytes password = new PasswordDeriveBytes(Password, saltValueBytes, HashAlgorithm, PasswordIterations);

            // KeySize is in bits. For example 256 / 8 = 32 key bytes. Only 128, 192 or 256 give a
            // length the algorithm accepts.
            byte[] keyBytes = password.GetBytes(KeySize / 8);
            // RijndaelManaged defaults to a 128-bit block, which matches AES and the 16-byte IV.
            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;

            byte[] cipherTextBytes = null;

            using (ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initialVectorBytes))
            {
                using (MemoryStream memStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memStream, encryptor, CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                        // FlushFinalBlock writes the last padded block, so ToArray must come after
                        // it. With the default PKCS7 padding, output length rounds up to the next
                        // multiple of 16: 5 bytes give 16, and 16 bytes give 32.
                        cryptoStream.FlushFinalBlock();
                        cipherTextBytes = memStream.ToArray();
                        memStream.Close();
                        cryptoStream.Close();
                    }
                }
            }
            // Clear releases the key material held by the algorithm object.
            symmetricKey.Clear();
            return Convert.ToBase64String(cipherTextBytes);
        }

        // **************************************** DECRYPT **********************************************
        public static string Decrypt(string CipherText)
        {
            return Decrypt(CipherText, password, salt, hashAlgorithm, passwordIterations, initialVector, keySize);
        }

        /// <summary>
        /// Decrypts a base 64 encoded string given.
        /// </summary>
        /// <param name="CipherText">The cipher text.</param>
        /// <param name="Password">The password.</param>
        /// <param name="Salt">The unique salt for your encryption. The salt should be at least 16 length or more for best security.</param>
        /// <param name="HashAlgorithm">The hash method to use.  For example MD5 or SHA1</param>
        /// <param name="PasswordIterations">The number of hashing times.</param>
        /// <param name="InitialVector">The InitialVector must be 16 bytes for AES encryption. This is the starting block
        /// when encrypting or decrypting the data. You could static this.</param>
        /// <param name="KeySize">128, 192 or 256 for the length of the key generated. </param>
        /// <returns>
        /// The decrypted text.
        /// </returns>
        /// NOTE: the same settings must be used in the Decryption.
        public static string Decrypt(string CipherText,
            string Password, string Salt,
            string HashAlgorithm, int PasswordIterations,
            string InitialVector,
            int KeySize)
        {
            if (string.IsNullOrEmpty(CipherText))
                return "";

            byte[] initialVectorBytes = Encoding.ASCII.GetBytes(InitialVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(Salt);

            // Throws FormatException on text that is not base64. Nothing here catches it, so the
            // caller sees it.
            byte[] cipherTextBytes = Convert.FromBase64String(CipherText);
            PasswordDeriveBytes password = new PasswordDeriveBytes(Password, saltValueBytes, HashAlgorithm, PasswordIterations);
            byte[] keyBytes = password.GetBytes(KeySize / 8);
            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;
            // Padded ciphertext is never shorter than its plaintext, so the cipher length is
            // always a large enough buffer.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];
            int byteCount = 0;
            using (ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initialVectorBytes))
            {
                using (MemoryStream memStream = new MemoryStream(cipherTextBytes))
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memStream, decryptor, CryptoStreamMode.Read))
                    {
                        byteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                        memStream.Close();
                        cryptoStream.Close();
                    }
                }
            }
            symmetricKey.Clear();
            // Only the first byteCount bytes are decoded. The rest of the buffer stays zero and is
            // ignored.
            return Encoding.UTF8.GetString(plainTextBytes, 0, byteCount);
        }

    }
}
