using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Utility
{
    /// <summary>
    /// There are two families: the NonFIPS methods use Rijndael.Create and the FIPS methods use
    /// AesCryptoServiceProvider. The unqualified Encrypt and Decrypt route to the FIPS methods, so
    /// changing that routing changes which algorithm reads stored data.
    /// </summary>
    public static class EncryptionUtil
    {
        private static readonly string _key = "KEY_PLACEHOLDER";
        private static readonly byte[] _salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");

        public static byte[] EncryptNonFIPS(byte[] clearData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();

            // NOTE THAT THIS IS CALLED NON FIPS BECAUSE THE NON FIPS OBJECT CREATION RETURNS THE LEGACY FIPS NON COMPLIENT FUNCTION.
            // BUT, OBJECT CREATION MWANING AESCryptoServiceProvider returns a newer object model that uses the Windows CSP for encryption.
            // This results in a few keys changes if you use the non-fips version with some performance degradation.
            // Use FIPS only since it is updated, newer version. We can live with a few encryption key changes for a better encryption method.
            // Or, what we may just do is KICK everyone off the old ones, and then convert them to the new FIPS scheme upon logging in.
            Rijndael alg = Rijndael.Create();

            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearData, 0, clearData.Length);
            // Close flushes the final padded block into ms. ToArray is only complete after it.
            cs.Close();

            byte[] encryptedData = ms.ToArray();
            return encryptedData;
        }

        public static string EncryptNonFIPS(string clearText)
        {
            return EncryptNonFIPS(clearText, _key);
        }

        public static string EncryptNonFIPS(string clearText, string Password)
        {
            // Unicode is UTF-16 little-endian, two bytes per character; for example "ab" becomes 4
            // bytes. The matching Decrypt must decode with the same encoding.
            byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
            // salt hack for now
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, _salt);
            // Both GetBytes calls read one continuing stream: the first 32 bytes become the key
            // and the next 16 the IV. Changing the call order, or taking them from separate
            // PasswordDeriveBytes objects, changes both and stored ciphertext no longer decrypts.
            byte[] encryptedBytes = EncryptNonFIPS(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));

            return Convert.ToBase64String(encryptedBytes);
        }

        public static byte[] EncryptNonFIPS(byte[] clearData, string Password)
        {
            // salt hack for now
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, _salt);
            return EncryptNonFIPS(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        public static byte[] DecryptNonFIPS(byte[] cipherData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();

            alg.Key = Key;
            alg.IV = IV;
            // Decrypts through a write-mode stream, so padding is checked and stripped at Close. A
            // wrong key or damaged data can throw CryptographicException there.
            CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(cipherData, 0, cipherData.Length);
            cs.Close();

            byte[] clearData = ms.ToArray();
            return clearData;
        }

        public static string DecryptNonFIPS(string cipherText)
        {
            return DecryptNonFIPS(cipherText, _key);
        }

        public static string DecryptNonFIPS(string cipherText, string Password)
        {
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, _salt);
            byte[] decryptedData = DecryptNonFIPS(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));

            return System.Text.Encoding.Unicode.GetString(decryptedData);
        }

        public static byte[] DecryptNonFIPS(byte[] cipherData, string Password)
        {
            // salt hack for now
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, _salt);
            return DecryptNonFIPS(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        /// <summary>
        /// Quick and dirty 8 char challenge
        /// </summary>
        public static string GetResponse(string challenge)
        {
            // The result is deterministic because the key, salt and IV are fixed, so both ends
            // compute the same response. Only letters and digits of the base64 text are kept ('+',
            // '/' and '=' are skipped), up to 8 characters. The result is shorter if fewer appear.
            string response = EncryptNonFIPS(challenge + "CHALLENGE_SECRET_PLACEHOLDER");
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < response.Length && sb.Length < 8; i++)
            {
                if ((response[i] >= 'a' && response[i] <= 'z')
                    || (response[i] >= 'A' && response[i] <= 'Z')
                    || (response[i] >= '0' && response[i] <= '9'))
                {
                    sb.Append(response[i]);
                }
            }

            return sb.ToString();
        }

        public static byte[] EncryptNonFIPS(byte[] clearData)
        {
            // salt hack for now
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(_key, _salt);
            return EncryptNonFIPS(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        #region FIPS COMPLIENT

        public static string EncryptFIPS(string clearText)
        {
            return EncryptFIPS(clearText, _key);
        }

        public static string EncryptFIPS(string clearText, string Password)
        {
            byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
            // salt hack for now
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, _salt);
            byte[] encryptedBytes = EncryptFIPS(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));

            return Convert.ToBase64String(encryptedBytes);
        }

        /// <summary>
        /// No derivation happens here. Key must be 16, 24 or 32 bytes and IV 16 bytes, or the
        /// setters throw.
        /// </summary>
        public static byte[] EncryptFIPS(byte[] clearData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();

            // FIPS COMPLIENCE USES AesCryptoServiceProvider
            // http://stackoverflow.com/questions/7298528/differences-between-rijndaelmanaged-and-aescryptoserviceprovider
            // Differences Between RijndaelManaged And AesCryptoServiceProvider https://msdn.microsoft.com/en-us/library/aa752843(v=vs.110).aspx
            // Recommended Configuration Options for .NET Framework Encryption Process Portal https://msdn.microsoft.com/en-us/library/ms731829%28v=xds.11%29.aspx

            AesCryptoServiceProvider aes = new AesCryptoServiceProvider();

            aes.Key = Key;
            aes.IV = IV;
            CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearData, 0, clearData.Length);
            cs.Close();

            byte[] encryptedData = ms.ToArray();
            return encryptedData;
        }

        public static byte[] EncryptFIPS(byte[] clearData)
        {
            // salt hack for now
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(_key, _salt);
            // Same key and IV derivation as the string overloads, so bytes encrypted here decrypt
            // with DecryptFIPS(byte[], string) given _key.
            return EncryptFIPS(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        public static string DecryptFIPS(string cipherText)
        {
            return DecryptFIPS(cipherText, _key);
        }

        public static string DecryptFIPS(string cipherText, string Password)
        {
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, _salt);
            byte[] decryptedData = DecryptFIPS(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));

            return System.Text.Encoding.Unicode.GetString(decryptedData);
        }


        public static byte[] DecryptFIPS(byte[] cipherData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            AesCryptoServiceProvider aes = new AesCryptoServiceProvider();

            aes.Key = Key;
            aes.IV = IV;

            CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(cipherData, 0, cipherData.Length);

            cs.Close();

            byte[] clearData = ms.ToArray();

            return clearData;
        }

        #endregion FIPS COMPLIENT

        // default to FIPS COMPLIENCE WE NO LONGER WANT TO USE THE OLD NON-F8IPS COMPLIENT ALGORITHM FOR ENCRYPTION/DECRYPTION
        public static string Decrypt(string cipherText)
        {
            // Unqualified entry points forward to the FIPS variants.
            return DecryptFIPS(cipherText, _key);
        }

        public static string Encrypt(string clearText)
        {
            return EncryptFIPS(clearText, _key);
        }

        public static byte[] Encrypt(byte[] clearData)
        {
            // salt hack for now
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(_key, _salt);
            return EncryptFIPS(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        public static string Encrypt(string clearText, string Password)
        {
            return EncryptFIPS(clearText, Password);
        }

        public static string Decrypt(string clearText, string Password)
        {
            // The first argument is base64 cipher text and is passed straight to DecryptFIPS.
            return DecryptFIPS(clearText, Password);
        }

    }
}
