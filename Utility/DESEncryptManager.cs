/*
 * Encrypts and decrypts text with Triple DES. The passphrase is hashed with MD5 into a 16-byte
 * key, which gives two-key Triple DES, used in ECB mode with PKCS7 padding and no IV. Text is
 * encoded as UTF-8 and the ciphertext as Base64. Round trips only work when both sides use the
 * same passphrase; the one-argument wrappers take their key from a string literal and from
 * DESEncryptKey.PASS_KEY respectively.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace urDrive.Utility
{
    public class DESEncryptManager
    {
        public DESEncryptManager()
        { 
        }
        public static string TripleDESEncrypt(string strEncryptText)
        { return DoTripleDESEncrypt(strEncryptText, "YOUR_TRIPLEDES_PASS_KEY"); }

        public static string DoTripleDESEncrypt(string strEncryptText,string sKey)
        {
            byte[] key;
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(strEncryptText);
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            
            key = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(sKey));

            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            des.Key = key;
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = des.CreateEncryptor();
            // Padding fills out the 8-byte block, so 5 bytes of text give 8 bytes of ciphertext,
            // and exactly 8 bytes give 16.
            byte[] ArrResult = cTransform.TransformFinalBlock(buffer, 0, buffer.Length);
            return Convert.ToBase64String(ArrResult, 0, ArrResult.Length);
        }

        public static string TripleDESDecrypt(string strDecryptText)
        { return DoTripleDESDecrypt(strDecryptText,DESEncryptKey.PASS_KEY); }

        public static string DoTripleDESDecrypt(string toDecrypt, string key)
        {
            byte[] keyArray;
            // Throws FormatException on input that is not valid Base64; a wrong key or altered
            // ciphertext normally fails below with a padding CryptographicException.
            byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            
            keyArray = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(key));
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = tdes.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return System.Text.Encoding.UTF8.GetString(resultArray);
        }

    }
}
