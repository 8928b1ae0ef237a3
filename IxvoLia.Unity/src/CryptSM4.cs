using System;
using System.Configuration;
using System.Text;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace IxvoLia.Unity
{
    /// <summary>
    /// SM4 encryption of the account-set passwords (the account-set dialogs of 041 store only the encrypted
    /// form and decrypt it to compare). The block cipher is BouncyCastle's SM4 (ECB, PKCS7 padding), the text
    /// form Base64. The key is the program's: it is read from the application settings (SM4Key, 16 bytes).
    /// </summary>
    public static class CryptSM4
    {
        public static string Key
        {
            get { return ConfigurationManager.AppSettings["SM4Key"]; }
        }

        public static string CryptEncode(string plainText, string key)
        {
            byte[] data = Encoding.UTF8.GetBytes(plainText ?? string.Empty);
            return Convert.ToBase64String(Process(true, data, key));
        }

        public static string CryptDecode(string cipherText, string key)
        {
            byte[] data = Convert.FromBase64String(cipherText ?? string.Empty);
            return Encoding.UTF8.GetString(Process(false, data, key));
        }

        private static byte[] Process(bool encrypt, byte[] data, string key)
        {
            PaddedBufferedBlockCipher cipher = new PaddedBufferedBlockCipher(new SM4Engine(), new Pkcs7Padding());
            cipher.Init(encrypt, new KeyParameter(Encoding.UTF8.GetBytes(key)));
            return cipher.DoFinal(data);
        }
    }
}
