/*
 * Sends signed calls to the platform's open API and turns the replies into typed responses.
 * Execute reads a request's parameters and builds a fixed set of system fields plus a JSON "param"
 * field. It signs them with MD5 over a query string ending in the sign secret, then sends them
 * either as a GET query or as a url-encoded POST body. The reply text goes to KSParser, and
 * exceptions raised while sending or parsing are folded into the response. Helpers for express
 * company codes, hex digests and a separate POST that reads an XML reply share the class.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

using System.Text.RegularExpressions;
using System.Web;
using System.Xml;
using KSSDK.Common;
using Newtonsoft.Json;

namespace KSSDK
{
    /*快手客户端*/
    public class KSClient
    {
		/// <summary>
		/// Name-to-code table built once when the class is first used; the lookup helpers scan it
		/// in both directions.
		/// </summary>
		private static Dictionary<string, string> ExpressMess = ExpressList();
		/// <summary>
		/// Holds "json". Execute parses JSON when format equals this value and XML for any other
		/// format, so the default format gives JSON parsing.
		/// </summary>
		public const string FORMAT_XML = "json";

        private string serverUrl;
        private string format = "json";

        private string appkey = "";
        private string app_secret = "";
        private string access_token = "";
        private string signSecret = "";

        /// <summary>
        /// SetFieldData copies this value into request fields named sellerId, shopid or uid.
        /// </summary>
        private string uid;

        public KSClient(string _serverUrl, string _appkey, string _app_secret, string _access_token, string _signSecret)
        {
            // The trailing '/' is removed because request API names begin with "/", as in
            // "/open/security/log/order".
            this.serverUrl = SdkSupport.MarketUrl.Of("ks", _serverUrl).TrimEnd('/');
            this.appkey = _appkey;
            this.app_secret = _app_secret;
            this.access_token = _access_token;
            this.signSecret = _signSecret;
        }

        public KSClient(string _serverUrl, string _appkey, string _app_secret, string _access_token, string _signSecret, string _format)
            : this(_serverUrl, _appkey, _app_secret, _access_token, _signSecret)
        {
            // Any value other than "json" switches response parsing to XML.
            this.format = _format;
        }

		/**
		 * 执行API调用（公开，不需要授权）
		 */
		public T Execute<T>(KSSDK.Common.IKSRequest<T> request) where T : Common.KSResponse
        {
            // Runs before the call, so a request field named sellerId, shopid or uid is
            // overwritten with this client's uid. The two-argument overload skips this step.
            SetFieldData(ref request);
            return this.Execute<T>(request, null);
		}

		/**
		 * 执行API调用（需要授权）
		 */

		public T Execute<T>(KSSDK.Common.IKSRequest<T> request, string[] filePathArray) where T : Common.KSResponse
        {
            // Created before the try so that a failure still returns an object. T needs a public
            // parameterless constructor, and a failure at this line is not caught.
            T repResult = (T)Activator.CreateInstance(typeof(T));
            try
            {
                var dict = request.GetParametersForObj();
                var dataJson = JsonConvert.SerializeObject(dict);
                string body = String.Empty;
                // Seconds since the epoch, used by both the query form and the signed form so they
                // carry the same value.
                string timestamp = GetTimeStamp();

                // The query form URL-encodes param, while the signed form keeps the raw JSON, so
                // the signature is computed over unencoded text.
                string textPara = sortParam(dict, request.GetMethod(), timestamp, false);

                string textSignPara = sortParam(dict, request.GetMethod(), timestamp, true);
                // For {orderTotal:5} the signed text is
                // "access_token=…&appkey=…&method=…&param={"orderTotal":5}&signMethod=MD5&timestamp=…&version=1",
                // and createSign then appends the secret.
                string sign = createSign(textSignPara);
                string url = serverUrl + request.GetApiName() + "?" + textPara + "&sign=" + sign;
                // Any verb containing "get", in any letter case, is sent as a GET with all fields
                // in the URL; every other verb is posted.
                if (request.GetOrPost().ToLower().Contains("get"))
                {
                    body = sendByGet(url, null);
				}
				else
                {
                    // POST drops the query string and sends the same fields in the form body.
                    url = serverUrl + request.GetApiName();
                    // isSign is true, so param stays raw JSON here; BuildQuery URL-encodes it once
                    // when the body is written.
                    var parasDic = PostsortParam(dict, request.GetMethod(), timestamp, true);
                    if (!parasDic.Keys.Contains("sign"))
                        parasDic.Add("sign", sign);
                    body = sendByPost(url, parasDic);
				}

				// A new parser is created per call, but its serializer cache is static, so XML
				// serializers survive between calls.
				Common.KSParser parser = new Common.KSParser();
                if (!FORMAT_XML.Equals(format))
                {
                    repResult = parser.ParseToXml<T>(body);
                }
                else
                {
                    repResult = parser.ParseToJson<T>(body);
                }
				// 原始请求结果（主要用于错误排查）
				if (repResult != null)
                {
                    // ParseToJson has already stored the body; this line also covers the XML path,
                    // which does not store it.
                    repResult.Body = body;
                }
            }
            catch (Exception e)
            {
                if (repResult == null)
                {
                    repResult = (T)Activator.CreateInstance(typeof(T));
                }
                // Appends the error after any raw body, so Body holds both the reply and the
                // failure message; error_msg carries it to the callers that read the platform's.
                repResult.Body += string.Format("    接口请求出错,错误信息:{0}", e.Message);
                repResult.error_msg = e.Message;
            }
			// Errors raised inside the try come back in the response's Body and error_msg rather
			// than as exceptions, so callers must check those fields.
			return repResult;
		}

		

		/// <summary>
		/// Builds "key=value" pairs joined by '&amp;' in key order, which for these fixed keys is
		/// access_token, appkey, method, param, signMethod, timestamp, version. Values other than
		/// param are not encoded, and a null access_token or appkey gives an empty value. param is
		/// added only when the request has parameters.
		/// </summary>
		public string sortParam(IDictionary<string, object> txtParams, string method, string time, bool isSign)
		{
			string result = string.Empty;
			string paramaters = Newtonsoft.Json.JsonConvert.SerializeObject(txtParams);
			SortedDictionary<string, string> sort = new SortedDictionary<string, string>();

			sort.Add("access_token", access_token);
			sort.Add("method", method);
			sort.Add("appkey", appkey);
			sort.Add("version", "1");
			sort.Add("timestamp", time);
			sort.Add("signMethod", "MD5");
			if (txtParams.Count > 0)
			{
				if (isSign)
				{
					sort.Add("param", paramaters);
				}
				else
				{
					sort.Add("param", HttpUtility.UrlEncode(paramaters));
				}
			}
			foreach (string key in sort.Keys)
			{
				// The first pair has no leading '&'; each later pair gets one.
				result = result == "" ? key + "=" + sort[key] : result + "&" + key + "=" + sort[key];
			}
			return result;
		}

		/// <summary>
		/// Holds the same fields as sortParam but returns them as a sorted dictionary for the POST
		/// body; the caller adds sign.
		/// </summary>
		public  IDictionary<string, object> PostsortParam(IDictionary<string, object> txtParams, string method, string time, bool isSign)
		{
			string result = string.Empty;
			string paramaters = Newtonsoft.Json.JsonConvert.SerializeObject(txtParams);
			SortedDictionary<string, object> sort = new SortedDictionary<string, object>();

			sort.Add("access_token", access_token);
			sort.Add("method", method);
			sort.Add("appkey", appkey);
			sort.Add("version", "1");
			sort.Add("timestamp", time);
			sort.Add("signMethod", "MD5");
			if (txtParams.Count > 0)
			{
				if (isSign)
				{

					sort.Add("param", paramaters);
				}
				else
				{
					sort.Add("param", HttpUtility.UrlEncode(paramaters));
				}
			}
			return sort;
		}
		/// <summary>
		/// Appends "&amp;signSecret=" and the secret to the signed text, then MD5-hashes its UTF-8
		/// bytes.
		/// </summary>
		public string createSign(string signParam)
		{
			signParam = signParam + "&signSecret=" + signSecret;
			MD5 md5 = MD5.Create();

			byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(signParam));

			StringBuilder result = new StringBuilder();

			foreach (byte t in bytes)
			{
				string a = t.ToString("x");
				// Pads single-digit bytes, so 0x0a becomes "0a"; the result is 32 lowercase hex
				// digits.
				if (a.Length == 1)
				{
					result.Append("0");
				}
				result.Append(t.ToString("x"));
			}
			return result.ToString();

		}
		/// <summary>
		/// 构造自定义POST请求参数。
		/// </summary>
		public static string BuildQuery0(IDictionary<string, string> parameters)
		{

			GC.Collect();
			// Builds JSON text by hand, so {a:"1", b:"[2]"} becomes {"a":"1","b":[2]}. A value
			// containing '[' is written unquoted, and every other value is quoted as given.
			String strPara = "{";
			foreach (String key in parameters.Keys)
			{
				if (parameters[key].ToString().Contains("["))
				{
					strPara += "\"" + key + "\":" + parameters[key] + ",";
				}
				else
				{
					strPara += "\"" + key + "\":\"" + parameters[key] + "\",";
				}


			}
			// Removes the trailing comma, so an empty map gives "{}". A null value throws at
			// ToString.
			strPara = strPara.Trim(',');
			strPara += "}";
			return strPara;
		}


		/// <summary>
		/// Reverse lookup by linear scan; the codes are unique, so at most one name matches. An
		/// empty or unknown code returns "".
		/// </summary>
		public static string GetExpressName(string code)
		{
			if (String.IsNullOrEmpty(code))
				return "";
			foreach (var express in ExpressMess)
			{
				if (code == express.Value)
				{
					return express.Key;
				}
			}
			return "";
		}
		/// <summary>
		/// Needs an exact, case-sensitive name match; an unknown or empty name gives "".
		/// </summary>
		public static string GetExpressCode(string name)
		{
			if (String.IsNullOrEmpty(name))
				return "";
			foreach (var express in ExpressMess)
			{
				if (name == express.Key)
				{
					return express.Value;
				}
			}
			return "";
		}
		/// <summary>
		/// key 快递名称 value 快递code
		/// </summary>
		/// <returns></returns>
		public static Dictionary<string, string> ExpressList()
		{
			// Builds a new dictionary on each call, while ExpressMess keeps the one built when the
			// class loads. Codes 60 and 104 do not appear, and "其他" maps to "9999".
			Dictionary<string, string> mailNameMapKuaiShouMailCode = new Dictionary<string, string>()
			{
				{"百世快递","1"},
				{"EMS","2"},
				{"申通快递","3"},
				{"顺丰速运","4"},
				{"天天快递","5"},
				{"圆通速递","6"},
				{"韵达快运","7"},
				{"邮政快递包裹","8"},
				{"中通快递","9"},
				{"宅急送","10"},
				{"韵达快递","11"},
				{"中通快运","12"},
				{"圆通快运","13"},
				{"京东","14"},
				{"优速物流","15"},
				{"全峰","16"},
				{"德邦","17"},
				{"民航快递","18"},
				{"快捷速递","19"},
				{"DHL中国件","20"},
				{"凡宇快递","21"},
				{"凡客配送","22"},
				{"国通快递","23"},
				{"佳吉快运","24"},
				{"跨越速运","25"},
				{"民邦速递","26"},
				{"全晨快递","27"},
				{"全一快递","28"},
				{"如风达","29"},
				{"圣安物流","30"},
				{"速尔快递","31"},
				{"盛辉物流","32"},
				{"万象物流","33"},
				{"新邦物流","34"},
				{"中铁物流","35"},
				{"信丰物流","36"},
				{"远成物流","37"},
				{"运通中港","38"},
				{"增益速递","39"},
				{"安能快递","40"},
				{"AAE","41"},
				{"Aramex","42"},
				{"安能快运（安能物流）","43"},
				{"安得物流","44"},
				{"安迅物流","45"},
				{"安捷物流","46"},
				{"Xlobo贝海国际","47"},
				{"百世快运","48"},
				{"斑马物流","49"},
				{"传喜物流","50"},
				{"承诺达","51"},
				{"成都东骏物流","52"},
				{"德邦快递","53"},
				{"大田物流","54"},
				{"递四方","55"},
				{"当当","56"},
				{"D速快递","57"},
				{"EMS-国际件","58"},
				{"EWE全球快递","59"},
				{"飞豹快递","61"},
				{"飞洋快递","62"},
				{"高捷快运","63"},
				{"海外环球","64"},
				{"黄马甲","65"},
				{"黑猫宅急便","66"},
				{"汇通天下物流","67"},
				{"环球速运","68"},
				{"恒路物流","69"},
				{"京东订单","70"},
				{"九曳供应链","71"},
				{"加运美","72"},
				{"佳怡物流","73"},
				{"京广速递","74"},
				{"加州猫速递","75"},
				{"龙邦速递","76"},
				{"联邦快递","77"},
				{"联昊通","78"},
				{"日日顺物流","79"},
				{"晟邦物流","80"},
				{"苏宁物流","81"},
				{"苏宁订单","82"},
				{"盛丰物流","83"},
				{"速必达","84"},
				{"申通国际","85"},
				{"顺心捷达","86"},
				{"商桥物流","87"},
				{"天地华宇","88"},
				{"USPS","89"},
				{"UPS","90"},
				{"微特派","91"},
				{"万家物流","92"},
				{"亚马逊中国","93"},
				{"远成快运","94"},
				{"亚风速递","95"},
				{"燕文物流","96"},
				{"邮政标准快递","97"},
				{"优邦速运","98"},
				{"易客满","99"},
				{"壹米滴答","100"},
				{"一智通","101"},
				{"芝麻开门","102"},
				{"中邮速递","103"},
				{"中粮鲜到家物流","105"},
				{"中外运速递","106"},
				{"卓志速运","107"},
				{"TNT","108"},
				{"极兔速递","109"},
				{"全时速运","110"},
				{"特急送","111"},
				{"众邮快递","112"},
				{"其他","9999" }
			};
			return mailNameMapKuaiShouMailCode;

		}



		private static String GetTimeStamp()
        {
            // Whole seconds since the epoch, rounded to the nearest value by Convert.ToInt64.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
			return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        /// <summary>
        /// get方法
        /// </summary>
        /// <param name="url">请求url</param>
        /// <param name="formDataDict">请求的参数,会以？拼携带url后面</param>
        /// <returns></returns>
        private string sendByGet(string url, IDictionary<string, string> formDataDict)
        {
            string result = "";
            try
            {
                HttpWebRequest req = GetWebRequest(url, "GET");
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                req.Timeout = 15000;
                // A non-success status makes GetResponse throw WebException, which lands in the
                // catch.
                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                // Uses the reply's declared charset, falling back to UTF-8 when none is given.
                var encoding = rsp.CharacterSet;
                if (String.IsNullOrEmpty(encoding))
                {
                    encoding = "UTF-8";
                }
                Encoding code = System.Text.Encoding.GetEncoding(encoding);
                return GetResponseAsString(rsp, code);
            }
			catch (Exception ex)
			{
                // Failures become a small JSON-like reply with code "100" instead of an exception.
                // Json.NET accepts the single-quoted message, so ParseToJson yields a response
                // whose message is the exception text. A quote inside that text makes parsing
                // throw, and Execute's catch handles it.
                result = "{\"message\":'" + ex.Message + "',\"code\":\"100\"}";
            }

            return result;
        }

        /// <summary>
        /// Shared request setup: keep-alive, a fixed user agent and a 15-second timeout.
        /// </summary>
        private static HttpWebRequest GetWebRequest(string url, string method)
        {
			HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
			req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 15000;
            return req;
        }

        private string sendByPost(string url, IDictionary<string, object> parameters)
        {
            string result = "";
            try
            {
				KSUtil.SetCertificatePolicy();
                HttpWebRequest req = GetWebRequest(url, "POST");
                byte[] postData = null;
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";

                // BuildQuery URL-encodes each value, including the raw JSON param.
                string queryParams = BuildQuery(parameters);
                postData = Encoding.UTF8.GetBytes(queryParams);

                Stream reqStream = req.GetRequestStream();
                reqStream.Write(postData, 0, postData.Length);
                reqStream.Close();
                reqStream.Dispose();

                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
				var encoding = rsp.CharacterSet;
                if (String.IsNullOrEmpty(encoding))
                {
                    encoding = "UTF-8";
                }
                Encoding code = System.Text.Encoding.GetEncoding(encoding);
                result = GetResponseAsString(rsp, code);
            }
            catch (Exception e)
            {
                // Rethrown unchanged, so POST failures reach Execute's catch, unlike GET failures,
                // which come back as reply text.
                throw;
            }

            return result;
        }

        /// <summary>
        /// Posts jsonParas as one URL-encoded form field named "paramaters" and returns the inner
        /// XML of the reply's root element; Execute does not call it.
        /// </summary>
        public string Post(string url, string jsonParas)
        {
            var Url = url;


            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = "POST";

            request.ContentType = "application/x-www-form-urlencoded";

            string p = System.Web.HttpUtility.UrlEncode("paramaters");
            p = p + "=" + System.Web.HttpUtility.UrlEncode(jsonParas);

            byte[] data = System.Text.Encoding.UTF8.GetBytes(p); // 定义body，转换成字节流
            request.ContentLength = data.Length;
            Stream stream;

            try
            {
                stream = request.GetRequestStream();
            }
            catch (Exception e)
            {
                stream = null;
                Console.Write("连接服务器失败!");
            }

            // Returns "" when the request stream can't be opened.
            if (stream == null)
            {
                return "";
            }

            stream.Write(data, 0, data.Length);


            stream.Close(); //绑定请求，的请求参数


            HttpWebResponse response;// 定义response为前面的request响应
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException wex)
            {
                // An HTTP error status still carries a reply, so its body is read as well; only a
                // failure with no reply returns "".
                response = wex.Response as HttpWebResponse;
            }

            if (response == null)
            {
                return "";
            }

            Stream streamRes = response.GetResponseStream();  //获取响应值            

            string strResult = "";

            var myXmlTextReader2 = new XmlTextReader(streamRes);
            // No external resources, such as DTDs, are resolved while reading.
            myXmlTextReader2.XmlResolver = null;

            myXmlTextReader2.MoveToContent();
            // Returns the markup inside the root element, without the root tags themselves.
            strResult = myXmlTextReader2.ReadInnerXml();
            myXmlTextReader2.Close();



            streamRes.Close();
            return strResult;
        }

        /// <summary>
        /// Accepts a certificate only when no SslPolicyErrors were reported.
        /// </summary>
        public bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        private static void addFileInfo(MemoryStream memStream, string[] filePathArray, string boundary)
        {
		}

        /// <summary>
        /// Writes one multipart part per entry, each starting with CRLF and then "--" plus the
        /// boundary. A null or empty map writes nothing.
        /// </summary>
        private static void addFormData(MemoryStream memStream, IDictionary<string, string> formDataDict, string boundary)
        {
            if ((formDataDict == null) || (formDataDict.Keys.Count == 0))
            {
                return;
            }

            string format = "\r\n--" + boundary + "\r\nContent-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";
            string formString = String.Empty;
            byte[] formBytes = null;
            foreach (string key in formDataDict.Keys)
            {
                formString = String.Format(format, key, formDataDict[key]);
                formBytes = Encoding.UTF8.GetBytes(formString);
                memStream.Write(formBytes, 0, formBytes.Length);
            }
        }

        /// <summary>
        /// 组装普通文本请求参数。
        /// </summary>
        /// <param name="parameters">Key-Value形式请求参数字典</param>
        /// <returns>URL编码后的请求数据</returns>
        public static string BuildQuery(IDictionary<string, object> parameters)
        {
            // Null or empty input gives "".
            if ((parameters == null) || (parameters.Count == 0))
            {
                return "";
            }
            StringBuilder postData = new StringBuilder();
            bool hasParam = false;
            IEnumerator<KeyValuePair<string, object>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                // Convert.ToString maps null to "", so null values are skipped along with empty
                // ones.
                string value = Convert.ToString(dem.Current.Value);
                // 忽略参数名或参数值为空的参数
                if (!String.IsNullOrEmpty(name) && !String.IsNullOrEmpty(value))
                {
                    // '&' goes only between pairs actually written, so skipped entries leave no
                    // stray separators.
                    if (hasParam)
                    {
                        postData.Append("&");
                    }
                    // Names are written as given; only values are encoded.
                    postData.Append(name);
                    postData.Append("=");
                    string encodedValue = null;
                    try
                    {
                        // UTF-8 form encoding turns spaces into "+" and escapes with lowercase
                        // hex, so {"a":1} becomes "%7b%22a%22%3a1%7d".
                        encodedValue = HttpUtility.UrlEncode(value, Encoding.UTF8);
                    }
                    catch
                    {
                        encodedValue = Uri.EscapeDataString(value);
                    }
                    postData.Append(encodedValue);
                    hasParam = true;
                }
            }

            return postData.ToString();
        }

        /// <summary>
        /// Closes the reader, stream and response in finally, so the connection is released even
        /// when reading throws.
        /// </summary>
        private static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            Stream stream = null;
            StreamReader reader = null;

            try
            {
                stream = rsp.GetResponseStream();
                reader = new StreamReader(stream, encoding);

                return reader.ReadToEnd();
            }
            finally
            {
                if (reader != null) reader.Close();
                if (stream != null) stream.Close();
                if (rsp != null) rsp.Close();
            }
        }

		/// <summary>
		/// Unicode码转换成中文信息
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		public string Unicode2String(string source)
		{
			return new Regex(@"\\u([0-9A-F]{4})", RegexOptions.IgnoreCase | RegexOptions.Compiled).Replace(
				 source, x => string.Empty + Convert.ToChar(Convert.ToUInt16(x.Result("$1"), 16)));
		}


		/// <summary>
		/// 返回字符串的MD5值（小写十六进制）
		/// </summary>
		/// <param name="str">传入的字符串</param>
		/// <returns></returns>
		private static string ConvertMD5(string str)
		{
			// Returns 32 lowercase hex digits; BytesTohexString gives uppercase and this line
			// lowers it.
			string result = string.Empty;
				MD5 md5 = new MD5CryptoServiceProvider();
				byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
				result = BytesTohexString(bytes);
				result = result.ToLower();
			return result;
		}
		/// <summary>
		/// 将数组转换为字符串
		/// </summary>
		/// <param name="bytes">数组</param>
		/// <returns>String</returns>
		public static string BytesTohexString(byte[] bytes)
        {
            // Null gives ""; otherwise each byte becomes two uppercase digits, so {0x0a, 0xff}
            // becomes "0AFF".
            string returnStr = string.Empty;
            if (bytes != null)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    sb.Append(bytes[i].ToString("X2"));
                }
                returnStr = sb.ToString();
            }
            return returnStr;
        }

		/// <summary>
		/// Looks only at public fields and matches sellerId, shopid or uid ignoring case, setting
		/// each match to uid converted to the field's type. A uid that can't be converted throws,
		/// and because Execute calls this before its try, that exception reaches the caller.
		/// </summary>
		private void SetFieldData<T>(ref Common.IKSRequest<T> t) where T : Common.KSResponse
        {
            List<string> names = new List<string>() { "sellerId", "shopid", "uid" };
            string name;
            foreach (var property in t.GetType().GetFields())
            {
                if (property.MemberType == System.Reflection.MemberTypes.Field || property.MemberType == System.Reflection.MemberTypes.Property)
                {
                    name = names.Find((a) => { return a.ToLower() == property.Name.ToLower(); });
                    if (name != null)
                        property.SetValue(t, Convert.ChangeType(uid, property.FieldType));
                }
            }
        }
    }
}
