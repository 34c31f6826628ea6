using System;
using System.Text;

namespace CommonDLL
{
    /// <summary>
    /// The reversible encoding of the registry's trial count, IMEI and activation code:
    /// each byte mixed with a key, written as Base64. DecryptIt(EncryptIt(s)) == s.
    /// </summary>
    public class Encryption
    {
        private static readonly byte[] arrKey = Encoding.ASCII.GetBytes(Constants.strApplicationName);

        private static byte[] mix(byte[] arrData)
        {
            for (int i = 0; i < arrData.Length; i++)
            {
                arrData[i] ^= arrKey[i % arrKey.Length];
            }
            return arrData;
        }

        public static string EncryptIt(string strText)
        {
            return Convert.ToBase64String(mix(Encoding.UTF8.GetBytes(strText)));
        }

        public static string DecryptIt(string strEncoded)
        {
            return Encoding.UTF8.GetString(mix(Convert.FromBase64String(strEncoded)));
        }
    }
}
