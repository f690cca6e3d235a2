// Stand-in for the transport of the Amazon MWS client libraries (shared by the MarketplaceWebService, MarketplaceWebServiceOrders and MarketplaceWebServiceProducts stand-ins): signed (signature version 2, HmacSHA256) POST to the service, XML answer read back; the host of the caller's ServiceURL is replaced by the MWS_ENDPOINT setting (default: the marketplace stand-in's amazon/ address, MarketUrl.Root + "amazon"), whose path goes before the service's path.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace MarketplaceWebService.Internal
{
    /// <summary>
    /// 一次调用的应答：HTTP 状态、报文和头
    /// </summary>
    internal class MwsReply
    {
        public int StatusCode { get; set; }

        public byte[] Body { get; set; }

        public WebHeaderCollection Headers { get; set; }

        public string Text
        {
            get { return this.Body == null ? string.Empty : Encoding.UTF8.GetString(this.Body); }
        }
    }

    /// <summary>
    /// MWS 调用：参数展开、签名、POST、XML 解析
    /// </summary>
    internal class MwsConnection
    {
        /// <summary>环境变量名：服务地址（协议+主机+端口），替换调用方 ServiceURL 中的主机</summary>
        public const string EndpointSetting = "MWS_ENDPOINT";

        /// <summary>直接是字符串列表的请求属性，其列表项在参数名中的名称（如 OrderStatus.Status.1）；子对象中的列表为 Name.n（如 ASINList.ASIN.1）</summary>
        private static readonly Dictionary<string, string> ListItemNames = new Dictionary<string, string>
        {
            { "AmazonOrderId", "Id" },
            { "OrderStatus", "Status" },
            { "FulfillmentChannel", "Channel" },
            { "PaymentMethod", "Method" },
        };

        private readonly string _accessKeyId;
        private readonly string _secretKey;
        private readonly string _userAgent;

        public MwsConnection(string accessKeyId, string secretKey, string applicationName, string applicationVersion)
        {
            _accessKeyId = accessKeyId ?? string.Empty;
            _secretKey = secretKey ?? string.Empty;
            _userAgent = (applicationName ?? "MWS") + "/" + (applicationVersion ?? "1") + " (Language=CSharp)";
        }

        /// <summary>
        /// 实际请求的地址：协议、主机和路径前缀取自 MWS_ENDPOINT（未设置时为市场服务的 amazon/），其后为 ServiceURL 的路径
        /// </summary>
        public static Uri ResolveUrl(string serviceUrl)
        {
            string endpoint = Environment.GetEnvironmentVariable(EndpointSetting);
            if (string.IsNullOrEmpty(endpoint))
            {
                endpoint = SdkSupport.MarketUrl.Root + "amazon";
            }
            Uri service = new Uri(serviceUrl);
            Uri host = new Uri(endpoint);
            return new UriBuilder(host.Scheme, host.Host, host.Port, host.AbsolutePath.TrimEnd('/') + service.AbsolutePath).Uri;
        }

        /// <summary>
        /// 接口版本：ServiceURL 最后一段是日期时用它，否则用给定的默认版本
        /// </summary>
        public static string VersionOf(string serviceUrl, string defaultVersion)
        {
            string last = new Uri(serviceUrl).AbsolutePath.TrimEnd('/').Split('/').Last();
            DateTime date;
            return DateTime.TryParseExact(last, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? last : defaultVersion;
        }

        /// <summary>
        /// 把请求对象的公共属性展开为 MWS 参数（列表为 Name.Item.n，子对象为 Name.Sub）
        /// </summary>
        public static void AddParameters(IDictionary<string, string> parameters, string prefix, object request)
        {
            foreach (PropertyInfo pi in request.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (pi.GetIndexParameters().Length > 0 || typeof(Stream).IsAssignableFrom(pi.PropertyType) || pi.Name == "ContentMD5")
                {
                    continue;
                }
                object value = pi.GetValue(request, null);
                if (value == null)
                {
                    continue;
                }
                string name = prefix + pi.Name;
                if (value is string || value.GetType().IsPrimitive || value is decimal || value is DateTime || value.GetType().IsEnum)
                {
                    parameters[name] = Format(value);
                }
                else if (value is IEnumerable)
                {
                    string item;
                    string head = prefix.Length == 0 && ListItemNames.TryGetValue(pi.Name, out item) ? name + "." + item + "." : name + ".";
                    int n = 0;
                    foreach (object one in (IEnumerable)value)
                    {
                        n++;
                        if (one is string || one.GetType().IsPrimitive)
                        {
                            parameters[head + n] = Format(one);
                        }
                        else
                        {
                            AddParameters(parameters, head + n + ".", one);
                        }
                    }
                }
                else
                {
                    AddParameters(parameters, name + ".", value);
                }
            }
        }

        private static string Format(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);
            }
            if (value is bool)
            {
                return (bool)value ? "true" : "false";
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 调用一个接口：公共参数与签名放在参数中；有 body 时参数放在地址上、body 作为报文，否则以表单提交
        /// </summary>
        public MwsReply Invoke(string serviceUrl, string action, string version, IDictionary<string, string> parameters, Stream body, string contentMD5)
        {
            Uri url = ResolveUrl(serviceUrl);
            var all = new SortedDictionary<string, string>(parameters, StringComparer.Ordinal);
            all["Action"] = action;
            all["AWSAccessKeyId"] = _accessKeyId;
            all["SignatureMethod"] = "HmacSHA256";
            all["SignatureVersion"] = "2";
            all["Timestamp"] = Format(DateTime.UtcNow);
            all["Version"] = version;
            all["Signature"] = Sign(all, url, _secretKey);
            string query = string.Join("&", all.Select(kv => Escape(kv.Key) + "=" + Escape(kv.Value)));

            HttpWebRequest req;
            byte[] data;
            if (body != null)
            {
                req = (HttpWebRequest)WebRequest.Create(url.AbsoluteUri + "?" + query);
                req.ContentType = "text/xml";
                if (!string.IsNullOrEmpty(contentMD5))
                {
                    req.Headers["Content-MD5"] = contentMD5;
                }
                using (var ms = new MemoryStream())
                {
                    body.CopyTo(ms);
                    data = ms.ToArray();
                }
            }
            else
            {
                req = (HttpWebRequest)WebRequest.Create(url);
                req.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
                data = Encoding.UTF8.GetBytes(query);
            }
            req.Method = "POST";
            req.UserAgent = _userAgent;
            req.Timeout = 60000;
            using (Stream rs = req.GetRequestStream())
            {
                rs.Write(data, 0, data.Length);
            }

            HttpWebResponse resp;
            try
            {
                resp = (HttpWebResponse)req.GetResponse();
            }
            catch (WebException ex)
            {
                resp = ex.Response as HttpWebResponse;
                if (resp == null)
                {
                    throw;
                }
            }
            using (resp)
            using (var ms = new MemoryStream())
            {
                resp.GetResponseStream().CopyTo(ms);
                MwsReply reply = new MwsReply { StatusCode = (int)resp.StatusCode, Body = ms.ToArray(), Headers = resp.Headers };
                // the marketplace stand-in answers a refused call with HTTP 200 and the ErrorResponse in the body
                if (reply.StatusCode == 200 && reply.Text.TrimStart().StartsWith("<ErrorResponse", StringComparison.Ordinal))
                {
                    reply.StatusCode = 400;
                }
                return reply;
            }
        }

        /// <summary>
        /// 签名版本 2：POST\n主机\n路径\n按名排序的参数，HmacSHA256 后 Base64
        /// </summary>
        public static string Sign(IDictionary<string, string> parameters, Uri url, string secretKey)
        {
            string host = url.Host.ToLowerInvariant() + (url.IsDefaultPort ? string.Empty : ":" + url.Port);
            string path = string.IsNullOrEmpty(url.AbsolutePath) ? "/" : url.AbsolutePath;
            string canonical = string.Join("&", parameters.Where(kv => kv.Key != "Signature")
                .OrderBy(kv => kv.Key, StringComparer.Ordinal)
                .Select(kv => Escape(kv.Key) + "=" + Escape(kv.Value)));
            string toSign = "POST\n" + host + "\n" + path + "\n" + canonical;
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secretKey ?? string.Empty)))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(toSign)));
            }
        }

        /// <summary>RFC 3986 编码（只保留 A-Z a-z 0-9 - _ . ~）</summary>
        public static string Escape(string value)
        {
            var sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(value ?? string.Empty))
            {
                char c = (char)b;
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '~')
                {
                    sb.Append(c);
                }
                else
                {
                    sb.Append('%').Append(b.ToString("X2"));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 把应答 XML（去掉命名空间后）读成 T（根元素名即类名，如 ListOrdersResponse）
        /// </summary>
        public static T Parse<T>(string xml)
        {
            XDocument doc = XDocument.Parse(xml);
            foreach (XElement e in doc.Root.DescendantsAndSelf())
            {
                e.Name = e.Name.LocalName;
                e.ReplaceAttributes(e.Attributes().Where(a => !a.IsNamespaceDeclaration).Select(a => new XAttribute(a.Name.LocalName, a.Value)));
            }
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = doc.CreateReader())
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// 读出错误应答 ErrorResponse/Error 的 Type、Code、Message 和 RequestID
        /// </summary>
        public static string[] ParseError(MwsReply reply)
        {
            string type = string.Empty, code = string.Empty, message = reply.Text, requestId = string.Empty;
            try
            {
                XDocument doc = XDocument.Parse(reply.Text);
                XElement error = doc.Descendants().FirstOrDefault(e => e.Name.LocalName == "Error");
                if (error != null)
                {
                    type = Child(error, "Type");
                    code = Child(error, "Code");
                    message = Child(error, "Message");
                }
                requestId = doc.Descendants().Where(e => e.Name.LocalName == "RequestID" || e.Name.LocalName == "RequestId").Select(e => e.Value).FirstOrDefault() ?? string.Empty;
            }
            catch (System.Xml.XmlException)
            {
                code = reply.StatusCode.ToString(CultureInfo.InvariantCulture);
            }
            return new[] { type, code, message, requestId };
        }

        private static string Child(XElement parent, string name)
        {
            XElement e = parent.Elements().FirstOrDefault(x => x.Name.LocalName == name);
            return e == null ? string.Empty : e.Value;
        }
    }
}
