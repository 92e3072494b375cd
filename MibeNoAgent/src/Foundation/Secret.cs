/*
 * Keeps a value encrypted in Contents, the one byte array that XML serialization stores, and
 * decrypts it later with the same RSA key. The RSA key's XML form, including its private
 * parameters, is used as a password. PasswordDeriveBytes turns that password, with a fixed salt,
 * into a 16-byte key and a 16-byte IV for Rijndael with ISO10126 padding. Strings are turned into
 * bytes with Encoding, which defaults to UTF-8.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace MibeNo.Foundation
{
    /// <summary>
    /// <see cref="Secret"/> is intended to safely store strings (including passwords) in XML format.
    /// </summary>
    public class Secret
    {
        /// <summary>
        /// The salt is the same for every instance, so the same password always derives the same
        /// key and IV.
        /// </summary>
        static byte[] salt = Encoding.UTF8.GetBytes("Salt");
        byte[] contents;

        public Secret()
        {
        }

        /// <summary>
        /// This is not serialized, so after deserialization it is UTF-8 again; a value encrypted
        /// under another encoding must have that encoding set again before DecryptValueToString.
        /// </summary>
        [XmlIgnore()]
        public Encoding Encoding
        {
            get
            {
                return encoding;
            }
            set
            {
                encoding = value;
            }
        }

        /// <summary>
        /// Encrypts data with Padding.ISO10126.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        /// <remarks>
        /// PKCS7 is not supported by our Zune, instead we go to ISO10126.
        /// </remarks>
        public static byte[] SimpleEncrypt(byte[] data, string password)
        {
            if (null == data)
            {
                throw new ArgumentNullException("data");
            }
            if (null == password)
            {
                throw new ArgumentNullException("password");
            }
            // An empty array is returned as it is, because EncryptData throws on empty input; an
            // empty value therefore round-trips as empty.
            if (data.Length == 0)
            {
                return data;
            }
            byte[] result = EncryptData(data, password, PaddingMode.ISO10126);
            return result;
        }
        /// <summary>
        /// Decrypts data with Padding.ISO10126.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        /// <remarks>
        /// PKCS7 is not supported by our Zune, instead we go to ISO10126.
        /// </remarks>
        public static byte[] SimpleDecrypt(byte[] data, string password)
        {
            if (null == data)
            {
                throw new ArgumentNullException("data");
            }
            if (null == password)
            {
                throw new ArgumentNullException("password");
            }
            if (data.Length == 0)
            {
                return data;
            }
            byte[] data2 = data;
            byte[] result = DecryptData(data2, password, PaddingMode.ISO10126);
            return result;
        }

        public static byte[] EncryptData(byte[] data, string password, PaddingMode paddingMode)
        {
            if (null == data || data.Length == 0)
            {
                throw new ArgumentNullException("data");
            }
            if (null == password)
            {
                throw new ArgumentNullException("password");
            }

            PasswordDeriveBytes pderBytes = new PasswordDeriveBytes(password, salt);

            RijndaelManaged myRijndael = new RijndaelManaged();
            myRijndael.Padding = paddingMode;
            // The two GetBytes(16) calls return successive bytes of one derived stream: the first
            // 16 become the key and the next 16 the IV. DecryptData derives them in the same
            // order, which is what lets the two methods match.
            ICryptoTransform encryptor = myRijndael.CreateEncryptor(pderBytes.GetBytes(16), pderBytes.GetBytes(16));

            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                {
                    csEncrypt.Write(data, 0, data.Length);
                    // FlushFinalBlock writes the padded last block, so the output grows to the
                    // next multiple of 16. For example 5 bytes become 16 and 16 bytes become 32.
                    csEncrypt.FlushFinalBlock();
                    return msEncrypt.ToArray();
                }
            }
        }

        public static byte[] DecryptData(byte[] data, string password, PaddingMode paddingMode)
        {
            if (null == data || data.Length == 0)
            {
                throw new ArgumentNullException("data");
            }
            if (null == password)
            {
                throw new ArgumentNullException("password");
            }

            PasswordDeriveBytes pderBytes = new PasswordDeriveBytes(password, salt);

            RijndaelManaged myRijndael = new RijndaelManaged();
            myRijndael.Padding = paddingMode;
            ICryptoTransform decryptor = myRijndael.CreateDecryptor(pderBytes.GetBytes(16), pderBytes.GetBytes(16));

            using (MemoryStream msEncrypt = new MemoryStream(data))
            {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, decryptor, CryptoStreamMode.Read))
                {
                    // The ciphertext length is an upper bound on the plaintext length, because
                    // padding only ever adds bytes. For example a 16-byte ciphertext of a 5-byte
                    // value is read into 16 bytes, and the result is then cut to the 5 bytes read.
                    byte[] decryptedBytes = new byte[data.Length];
                    int decryptedByteCount = csEncrypt.Read(decryptedBytes, 0, decryptedBytes.Length);
                    if (decryptedByteCount < decryptedBytes.Length)
                    {
                        byte[] smallerBytes = new byte[decryptedByteCount];
                        Buffer.BlockCopy(decryptedBytes, 0, smallerBytes, 0, decryptedByteCount);
                        return smallerBytes;
                    }
                    return decryptedBytes;
                }
            }
        }

        public byte[] DecryptValue(RSA privateKey)
        {
            // The decrypting key must have the same private parameters as the one passed to
            // EncryptValue, or the derived key differs and decryption fails. A null Contents makes
            // SimpleDecrypt throw ArgumentNullException.
            string keyString = privateKey.ToXmlString(true);
            return SimpleDecrypt(this.contents, keyString);
        }

        public string DecryptValueToString(RSA privateKey)
        {
            return this.encoding.GetString(DecryptValue(privateKey));
        }

        public void EncryptValue(RSA privateKey, byte[] value)
        {
            string keyString = privateKey.ToXmlString(true);
            this.contents = SimpleEncrypt(value, keyString);
        }

        public void EncryptValue(RSA privateKey, string value)
        {
            EncryptValue(privateKey, this.encoding.GetBytes(value));
        }

        public byte[] Contents
        {
            get
            {
                return contents;
            }
            set
            {
                contents = value;
            }
        }

        Encoding encoding = Encoding.UTF8;
    }
}
