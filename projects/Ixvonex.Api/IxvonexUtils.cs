using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Ixvonex.Api.Util
{
    /// <summary>
    /// 开放平台的公用方法：时间格式、签名、文件类型。
    /// </summary>
    public static class IxvonexUtils
    {
        /// <summary>
        /// 平台标准时间格式：yyyyMMddHHmmssfff 加时区，如 20120302112233000+0800。
        /// </summary>
        public static string GetStandardTime(DateTime time)
        {
            TimeSpan offset = TimeZoneInfo.Local.GetUtcOffset(time);
            string sign = offset < TimeSpan.Zero ? "-" : "+";
            offset = offset.Duration();
            return time.ToString("yyyyMMddHHmmssfff") + sign + offset.Hours.ToString("00") + offset.Minutes.ToString("00");
        }

        /// <summary>
        /// 签名：以 AppSecret 为密钥，对 "参数路径" 加上按名称排序后的 "名称值" 串做 HMAC-SHA1，转成大写十六进制。
        /// </summary>
        public static string SignRequest(string urlPath, IDictionary<string, string> parameters, string appSecret)
        {
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, string> kv in parameters)
            {
                if (!string.IsNullOrEmpty(kv.Key) && kv.Value != null)
                {
                    pairs.Add(kv.Key + kv.Value);
                }
            }
            pairs.Sort(StringComparer.Ordinal);

            StringBuilder data = new StringBuilder(urlPath);
            foreach (string pair in pairs)
            {
                data.Append(pair);
            }

            using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(appSecret ?? string.Empty)))
            {
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(data.ToString()));
                StringBuilder result = new StringBuilder();
                foreach (byte b in hash)
                {
                    result.Append(b.ToString("X2"));
                }
                return result.ToString();
            }
        }

        /// <summary>
        /// 按文件头判断图片类型，认不出时为 application/octet-stream。
        /// </summary>
        public static string GetMimeType(byte[] content)
        {
            if (content != null && content.Length >= 4)
            {
                if (content[0] == 0xFF && content[1] == 0xD8) return "image/jpeg";
                if (content[0] == 0x89 && content[1] == 0x50 && content[2] == 0x4E && content[3] == 0x47) return "image/png";
                if (content[0] == 0x47 && content[1] == 0x49 && content[2] == 0x46) return "image/gif";
                if (content[0] == 0x42 && content[1] == 0x4D) return "image/bmp";
            }
            return "application/octet-stream";
        }
    }
}
