using System;
using System.Security.Cryptography;
using System.Text;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// Rijndael（AES-256-CBC）加解密，密钥与向量由构造时给定；密文为 Base64 文本
    /// </summary>
    public partial class RijndaelCryptThreaSafe
    {
        private readonly byte[] _key;
        private readonly byte[] _iv;

        /// <param name="key">密钥文本（UTF-8，补零或截断到 32 字节）</param>
        /// <param name="iv">向量文本（UTF-8，补零或截断到 16 字节）</param>
        public RijndaelCryptThreaSafe(string key, string iv)
        {
            _key = FitBytes(key, 32);
            _iv = FitBytes(iv, 16);
        }

        /// <summary>
        /// 加密：null 或空串返回空串
        /// </summary>
        public string EncryptTo(string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return string.Empty;
            }
            using (RijndaelManaged rijndael = CreateAlgorithm())
            using (ICryptoTransform encryptor = rijndael.CreateEncryptor(_key, _iv))
            {
                byte[] data = Encoding.UTF8.GetBytes(source);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// 解密：null 或空串返回空串；不是本类加密的密文时原样返回
        /// </summary>
        public string DecryptTo(string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return string.Empty;
            }
            try
            {
                byte[] data = Convert.FromBase64String(source);
                using (RijndaelManaged rijndael = CreateAlgorithm())
                using (ICryptoTransform decryptor = rijndael.CreateDecryptor(_key, _iv))
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (FormatException)
            {
                return source;
            }
            catch (CryptographicException)
            {
                return source;
            }
        }

        private static RijndaelManaged CreateAlgorithm()
        {
            RijndaelManaged rijndael = new RijndaelManaged();
            rijndael.KeySize = 256;
            rijndael.BlockSize = 128;
            rijndael.Mode = CipherMode.CBC;
            rijndael.Padding = PaddingMode.PKCS7;
            return rijndael;
        }

        private static byte[] FitBytes(string text, int length)
        {
            byte[] result = new byte[length];
            byte[] bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
            Array.Copy(bytes, result, Math.Min(bytes.Length, length));
            return result;
        }
    }

    /// <summary>
    /// 本地数据（密码、授权码、订单敏感信息）加解密，使用程序固定的密钥
    /// </summary>
    public static partial class RijndaelCrypt
    {
        private const string LocalKey = "Renrafen.CommonUtil.LocalDataKey";
        private const string LocalIV = "Renrafen.LocalIV";

        public static string EncryptTo(string source)
        {
            return new RijndaelCryptThreaSafe(LocalKey, LocalIV).EncryptTo(source);
        }

        public static string DecryptTo(string source)
        {
            return new RijndaelCryptThreaSafe(LocalKey, LocalIV).DecryptTo(source);
        }
    }

    /// <summary>
    /// MD5 摘要，结果为 32 位小写十六进制
    /// </summary>
    public static partial class MD5Crypt
    {
        public static string Encrypt(string source)
        {
            return Encrypt(Encoding.UTF8.GetBytes(source ?? string.Empty));
        }

        public static string Encrypt(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                return Base16.Byte2HEX(md5.ComputeHash(data ?? new byte[0])).ToLowerInvariant();
            }
        }
    }

    /// <summary>
    /// 十六进制编码（UTF-8 文本）
    /// </summary>
    public static partial class Base16
    {
        /// <summary>
        /// 字节转大写十六进制文本
        /// </summary>
        public static string Byte2HEX(byte[] data)
        {
            if (data == null)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder(data.Length * 2);
            foreach (byte b in data)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        public static string ToBase16(string source)
        {
            return Byte2HEX(Encoding.UTF8.GetBytes(source ?? string.Empty));
        }

        /// <summary>
        /// 十六进制文本还原；不是十六进制文本时原样返回
        /// </summary>
        public static string FromBase16(string hex)
        {
            if (string.IsNullOrEmpty(hex) || hex.Length % 2 != 0)
            {
                return hex ?? string.Empty;
            }
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                int hi = HexValue(hex[2 * i]);
                int lo = HexValue(hex[2 * i + 1]);
                if (hi < 0 || lo < 0)
                {
                    return hex;
                }
                data[i] = (byte)(hi * 16 + lo);
            }
            return Encoding.UTF8.GetString(data);
        }

        private static int HexValue(char c)
        {
            if (c >= '0' && c <= '9') return c - '0';
            if (c >= 'a' && c <= 'f') return c - 'a' + 10;
            if (c >= 'A' && c <= 'F') return c - 'A' + 10;
            return -1;
        }
    }

    /// <summary>
    /// Base64 编码（UTF-8 文本）
    /// </summary>
    public static partial class Base64
    {
        public static string ToBase64(string source)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(source ?? string.Empty));
        }

        /// <summary>
        /// Base64 文本还原；不是 Base64 文本时原样返回
        /// </summary>
        public static string FromBase64(string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return string.Empty;
            }
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(source));
            }
            catch (FormatException)
            {
                return source;
            }
        }
    }
}
