/*
 * Shared string constants for the client: a timestamp format pattern, the MD5 signing method name,
 * HTTP compression header names with the gzip value, and the JSON key names of an error response
 * object with its code and message.
 */
using System.Text;

namespace OBLALIA
{
    /// <summary>
    /// PDD系统中使用的常量值。
    /// </summary>
    public sealed class Constants
    {
        //日期格式
        public const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        //签名方法
        public const string SIGN_METHOD_MD5 = "md5";

        public const string ACCEPT_ENCODING = "Accept-Encoding";
        public const string CONTENT_ENCODING = "Content-Encoding";
        public const string CONTENT_ENCODING_GZIP = "gzip";

        public const string ERROR_RESPONSE = "error_response";
        public const string ERROR_CODE = "code";
        public const string ERROR_MSG = "msg";
    }
}
