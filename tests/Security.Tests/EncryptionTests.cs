/*
 * Round-trip tests for EncryptionUtil and AESEncryption that check only observable results. The
 * default Encrypt and Decrypt and the FIPS variants produce interchangeable text, and EncryptFIPS
 * gives the same cipher text for the same input. The NonFIPS variants have their own entry points,
 * yet DecryptFIPS still reads their output. Wrong keys, output sizes, the 8-character challenge
 * answer and long Unicode text are covered as well.
 */
using System.Linq;
using System.Security.Cryptography;
using Utility;
using Xunit;

namespace Security.Tests
{
    public class EncryptionTests
    {
        [Fact]
        public void DefaultEncryptRoundTripsThroughTheFipsCipher()
        {
            string cipher = EncryptionUtil.Encrypt("proxy-pässword");
            Assert.NotEqual("proxy-pässword", cipher);
            Assert.Equal("proxy-pässword", EncryptionUtil.Decrypt(cipher));
            Assert.Equal("proxy-pässword", EncryptionUtil.DecryptFIPS(cipher));
            Assert.Equal(cipher, EncryptionUtil.EncryptFIPS("proxy-pässword"));
        }

        [Fact]
        public void FipsAndNonFipsRoundTripWithPasswordsAndBytes()
        {
            string fips = EncryptionUtil.Encrypt("text", "k1");
            string nonFips = EncryptionUtil.EncryptNonFIPS("text", "k1");
            Assert.Equal("text", EncryptionUtil.Decrypt(fips, "k1"));
            Assert.Equal("text", EncryptionUtil.DecryptNonFIPS(nonFips, "k1"));
            Assert.Equal("text", EncryptionUtil.DecryptNonFIPS(EncryptionUtil.EncryptNonFIPS("text")));
            Assert.Equal("text", EncryptionUtil.DecryptFIPS(nonFips, "k1"));
            Assert.NotEqual(fips, EncryptionUtil.Encrypt("text", "k2"));
            // A wrong key is expected to surface as a CryptographicException rather than as wrong
            // plain text.
            Assert.ThrowsAny<CryptographicException>(() => EncryptionUtil.Decrypt(fips, "k2"));

            byte[] data = Enumerable.Range(0, 1000).Select(i => (byte)i).ToArray();
            byte[] sealedData = EncryptionUtil.EncryptNonFIPS(data, "k1");
            // 1000 is already a multiple of 8, so growing by 8 bytes to 1008 matches one whole
            // padding block of a cipher with 8-byte blocks.
            Assert.Equal(1008, sealedData.Length);
            Assert.Equal(data, EncryptionUtil.DecryptNonFIPS(sealedData, "k1"));
        }

        [Fact]
        public void GetResponseGivesAStableEightCharacterAnswer()
        {
            string a = EncryptionUtil.GetResponse("A1B2C3D4");
            Assert.Matches("^[A-Za-z0-9]{8}$", a);
            Assert.Equal(a, EncryptionUtil.GetResponse("A1B2C3D4"));
            Assert.NotEqual(a, EncryptionUtil.GetResponse("A1B2C3D5"));
            // Only the first cipher block (8 UTF-16 characters) reaches the 8-character answer.
            Assert.Equal(a, EncryptionUtil.GetResponse("A1B2C3D4-and-more"));
        }

        [Fact]
        public void AesEncryptionRoundTripsLongUnicodeText()
        {
            // 800 repeats of text with accented and CJK characters give a long, multi-block input,
            // so the test checks that the text encoding survives the round trip.
            string text = string.Concat(Enumerable.Repeat("Grüße, 世界! ", 800));
            string cipher = AESEncryption.Encrypt(text);
            Assert.Equal(text, AESEncryption.Decrypt(cipher));
            // Empty input gives an empty string rather than an encrypted empty payload.
            Assert.Equal("", AESEncryption.Encrypt(""));

            // Decrypting needs the same six extra arguments that were used to encrypt: the
            // password, salt, hash name, iteration count, 16-character vector and key size.
            string custom = AESEncryption.Encrypt("hi", "pw", "salt-of-16-bytes", "MD5", 3, "0123456789abcdef", 128);
            Assert.Equal("hi", AESEncryption.Decrypt(custom, "pw", "salt-of-16-bytes", "MD5", 3, "0123456789abcdef", 128));
        }
    }
}
