/*
 * Sends a login to the LOGIN path and returns the parsed reply. Execute fills in Ip, TimeStamp and
 * Sign itself, signing the raw user name, password, IP and timestamp. It then Base64-encodes each
 * field, including the user type, before posting through the inherited Invoke. An empty returned
 * string means success; an 'error:' reply or any exception, including bad JSON, becomes the
 * returned status.
 */
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.Service.BaseData;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace Renrafen.ToolBox.Business.Service.Login
{
    /// <summary>
    /// 登录称请求对象
    /// </summary>
    public class RenrafenLoginRequest : BaseRequestForNewSop
    {
        /// <summary>
        /// 用户名: Base64
        /// </summary>
        public String UserName { get; set; }

        /// <summary>
        /// 直接明文
        /// </summary>
        public String Password { get; set; }

        /// <summary>
        /// 用户类型<br/>
        /// 010301 ->微商也许
        /// 010001 ->SD
        /// 010002 ->A
        /// 010003 ->B
        /// 010004 ->C
        /// </summary>
        public int UserType { get; set; }
            
        /// <summary>
        /// 用户当前的IP地址: Base64
        /// </summary>
        public String Ip { get; set; }

        /// <summary>
        /// 调用此接口的时间，单位为秒: Base64
        /// </summary>
        public String TimeStamp { get; set; }

        /// <summary>
        /// 前面五个参数得到的签名: Base64
        /// 签名计算规则如下：
        /// a） 将织布1.0的私钥字符串，与前面五个参数按顺序连成新串（不用到URL编码）；
        /// b） 用MD5加密此新串，得到大写字符串。
        /// </summary>
        public String Sign { get; set; }

        public RenrafenLoginRequest(String domainName) : base(domainName)
        {
            // Makes GetRequestUrl end in '/LOGIN'.
            RequestPath = "LOGIN";
        }

        public String Execute(out RenrafenLoginResponse response)
        {
            String strStatus = String.Empty;

            response = new RenrafenLoginResponse();

            try
            {
                IDictionary<String, String> parm = new Dictionary<String, String>();
                String requestUrl = GetRequestUrl();

                //组装请求参数
                Ip = GetLocalIp();                 
                // Ip (set just above), TimeStamp and Sign are overwritten on every call, so values
                // set by the caller are not used.
                TimeStamp = DataConvert.ToString(GetTimeStampSecond());
                // The signature covers the plain values and leaves out UserType; only the copies
                // sent below are Base64-encoded.
                Sign = GetSign(UserName, Password, Ip, TimeStamp);

                AddStringParm("UserName", Base64.ToBase64(UserName));
                AddStringParm("Password", Base64.ToBase64(Password));
                // UserType is converted to decimal text before encoding.
                AddStringParm("UserType", Base64.ToBase64(UserType.ToString()));
                AddStringParm("Ip", Base64.ToBase64(Ip));
                AddStringParm("TimeStamp", Base64.ToBase64(TimeStamp));
                AddStringParm("Sign", Base64.ToBase64(Sign));

                String respStr = String.Empty;
                strStatus = Invoke(GetRequestUrl(), out respStr);
                if (!String.IsNullOrEmpty(respStr))
                {
                    if (respStr.StartsWith("error:"))
                    {
                        strStatus = respStr.Substring("error:".Length);
                    }
                    else
                    {
                        response = JsonConvert.DeserializeObject(respStr, typeof(RenrafenLoginResponse)) as RenrafenLoginResponse;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Unlike the base-data request, exceptions from signing, encoding or deserializing
                // are caught here, logged and returned as the status.
                CommonUtil.Log.WriteLog(ex);
                strStatus = ex.Message;
            }

            return strStatus;
        }

        /// <summary>
        /// 获取本地 IP
        /// </summary>
        /// <returns></returns>
        private String GetLocalIp()
        {
            String result = string.Empty;

            try
            {

                // The lookup page comes from configuration; an empty setting or either of two
                // listed URLs is replaced by a default page.
                String url = Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Url", "IPUrl", "");
                if (String.IsNullOrEmpty(url) || url == @"http://20140507.ip138.com/ic.asp" || url == @"http://1111.ip138.com/ic.asp")
                {
                    url = @"http://city.ip138.com/ip2city.asp";
                }

                WebClient webClient = new WebClient();
                String s = webClient.DownloadString(url);

                // Finds the first four dot-separated groups of one to three digits, optionally
                // inside square brackets. A page containing '[a.b.c.d]' gives 'a.b.c.d' without
                // the brackets.
                String strPattern = "[[]{0,1}(?<ip>[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3})[]]{0,1}";
                Match match = Regex.Match(s, strPattern);
                if (match.Success)
                {
                    result = match.Groups["ip"].Value;
                }
            }
            catch 
            { }

            // Any download or match failure is swallowed, and an empty result falls back to a
            // fixed address, so the Ip field and the signature input are never empty.
            if (String.IsNullOrEmpty(result))
            {
                result = "1.1.1.1";
            }

            return result;
        }

        /// <summary>
        /// 获取时间戳，单位为：秒
        /// </summary>
        /// <returns> 时间戳 </returns>
        private long GetTimeStampSecond()
        {
            // ToUniversalTime treats a Local or Unspecified value as local time, so the difference
            // counts seconds since the Unix epoch in UTC. DataConvert.ToLong turns the fractional
            // seconds into a whole number.
            return DataConvert.ToLong((Tool.ToolServer.Taobao.TaobaoTime.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds); 
        }

        /// <summary>
        /// 签名
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="ip"></param>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        private String GetSign(String userName, String password, String ip, String timeStamp)
        {
            // The same salt wraps the four values on both sides, joined without separators in a
            // fixed order; changing the order or any value changes the digest.
            String content = @"<SIGN_SALT>" + userName + password + ip + timeStamp + @"<SIGN_SALT>";
            String result = MD5Crypt.Encrypt(content);

            return result;
        }
    }
}
