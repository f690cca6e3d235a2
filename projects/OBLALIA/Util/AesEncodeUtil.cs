/*
 * AES-CBC encryption and decryption of UTF-8 text with PKCS7 padding and Base64 ciphertext, keyed
 * by a string.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Security.Cryptography;
using System.Text;

namespace OBLALIA.Util
{
    public class AesEncodeUtil
    {
        /// <summary>      
        /// 加密     
        /// </summary>      
        /// <param name="toEncrypt">明文</param>      
        /// <param name="key">加密密匙</param>        
        /// <returns>密文</returns>     
        public static string Encrypt(string toEncrypt, string key)
        {
            // The UTF-8 key must be 16, 24 or 32 bytes, or setting Key throws.
            byte[] keyArray = Encoding.UTF8.GetBytes(key);
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);
            RijndaelManaged rDel = new RijndaelManaged();//创建Rijndael加密算法
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.CBC;
            rDel.Padding = PaddingMode.PKCS7;
            // The IV is the key's first 16 characters. A key shorter than 16 characters throws at
            // Substring, and non-ASCII characters make the IV longer than 16 bytes.
            byte[] ivArray = Encoding.UTF8.GetBytes(key.Substring(0, 16));
            rDel.IV = ivArray;//初始化向量取密钥前16位
            ICryptoTransform cTransform = rDel.CreateEncryptor(); //创建加密对象
            // PKCS7 pads to whole 16-byte blocks. Example: 10 plaintext bytes become 16 cipher
            // bytes and 24 Base64 characters, while exactly 16 bytes become 32 cipher bytes.
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return Convert.ToBase64String(resultArray, 0, resultArray.Length); //加密结果进行Base64位编码
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="toDecrypt">密文</param>
        /// <param name="key">解密密匙</param>
        /// <returns>明文</returns>
        public static string Decrypt(string toDecrypt, string key)
        {
            byte[] keyArray = Encoding.UTF8.GetBytes(key);
            // Input that is not valid Base64 throws FormatException here.
            byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);
            RijndaelManaged rDel = new RijndaelManaged();//创建Rijndael加密算法
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.CBC;
            rDel.Padding = PaddingMode.PKCS7;
            byte[] ivArray = Encoding.UTF8.GetBytes(key.Substring(0, 16));
            // Decryption must use the same key and derived IV as Encrypt, so the same key string
            // round-trips.
            rDel.IV = ivArray;//初始化向量取密钥前16位
            ICryptoTransform cTransform = rDel.CreateDecryptor(); //创建解密对象
            // A wrong key or corrupted data usually fails the padding check and throws
            // CryptographicException.
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return Encoding.UTF8.GetString(resultArray);
        }
    }
}
