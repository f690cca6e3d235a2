/*
 * Uploads login and order activity records for a shop to a remote log service. UpdateLog picks
 * Login or Order from the record's Method. Each fills a request with a cached address string, a
 * MAC-based device id and a Unix-seconds timestamp, then sends it through a log client from
 * DefaultJdClientFactory. GetLocalIp builds the address string once, and both upload methods reuse
 * it through the static localIp field. Upload failures and exceptions are only written to the
 * local log and never reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BeltaRel;
using BeltaRel.request.addisvlog;
using BeltaRel.response.addisvlog;
using System.Net;
using System.Net.NetworkInformation;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Service.Cache;
using System.Security.Cryptography;
using System.Management; //判断硬件信息用到

namespace Renrafen.ToolBox.Business.Service
{
    internal class JDYCHLogService
    {
        // 开发者应用Appkey 
        static string appKey = JDAppInfo.JdAppKey;
        //开发者应用Appsecret  
        static string appSecret = JDAppInfo.JdAppSecret;
        // 服务地址
        static string appUrl = JDAppInfo.RequestUrl;

        /// <summary>
        /// Stays empty until the first upload fills it, so only that first call pays for the HTTP
        /// lookup and hardware queries. Login and Order both reuse it afterwards.
        /// </summary>
        static string localIp = string.Empty;

        /// <summary>
        /// A null record, or a Method other than exactly "login" or "order", is ignored silently.
        /// The comparison is case-sensitive.
        /// </summary>
        public static void UpdateLog(Renrafen.ToolBox.DbEntity.Sys_sysLog syslog, int shopid)
        {
            if (syslog != null)
            {
                if (syslog.Method == "login")
                { Login(syslog, shopid); }
                else if (syslog.Method == "order")
                { Order(syslog, shopid); }
            }
        }

        private static void Login(Renrafen.ToolBox.DbEntity.Sys_sysLog syslog, int shopid)
        {
            IsvUploadLoginLogRequest request = new IsvUploadLoginLogRequest();
            // Result is fixed at 0 and Message at a success text. Every login record is therefore
            // reported as successful, whatever the syslog holds.
            request.Result = 0;
            try
            {
                if (string.IsNullOrEmpty(localIp))
                {
                    localIp = GetLocalIp();
                }
                request.UserIp = localIp;
                request.AppName = "易掌柜";
                request.JosAppKey = appKey;
                request.JdId = syslog.Userid;
                request.DeviceId = GetMac();
                request.UserId = syslog.Userid;
                request.Message = "成功";
                request.TimeStamp = GetTimeStamp();

                // The first attempt uses the client obtained with false. If there is no response
                // or it reports an error, the same request is sent once more through the client
                // obtained with true. After that, only a null response or a non-zero Success
                // counts as failure.
                var client = Renrafen.ToolBox.Service.ToolServer.Jd.DefaultJdClientFactory.GetLogClient(shopid, false);
                var rep = client.ExecuteWithRetry(request);

                if (rep == null || rep.IsError)
                {
                    client = Renrafen.ToolBox.Service.ToolServer.Jd.DefaultJdClientFactory.GetLogClient(shopid, true);
                    rep = client.ExecuteWithRetry(request);
                }

                if (rep == null || rep.Success != 0)
                {
                    Log.WriteLog("京东上传Login日志失败");
                }
            }
            catch (Exception err)
            {
                // Exceptions from the address lookup, WMI queries or the send all land here. They
                // are logged and swallowed, so UpdateLog's caller cannot tell whether the upload
                // happened.
                Log.WriteLog("京东上传Login日志失败");
                Log.WriteLog(err.Message);
            }
        }

        private static void Order(Renrafen.ToolBox.DbEntity.Sys_sysLog syslog, int shopid)
        {
            IsvUploadOrderInfoLogRequest request = new IsvUploadOrderInfoLogRequest();
            try
            {
                if (string.IsNullOrEmpty(localIp))
                {
                    localIp = GetLocalIp();
                }
                request.UserIp = localIp;
                request.AppName = "易掌柜";
                request.JosAppKey = appKey;
                request.JdId = syslog.Userid;
                request.DeviceId = GetMac();
                request.UserId = syslog.Userid;
                // Tradeids is passed through unchanged. Operation is the same constant for every
                // order upload.
                request.OrderIds = syslog.Tradeids;
                request.Operation = "6";
                request.Url = syslog.Url;
                request.TimeStamp = GetTimeStamp();

                var client = Renrafen.ToolBox.Service.ToolServer.Jd.DefaultJdClientFactory.GetLogClient(shopid, false);
                var rep = client.ExecuteWithRetry(request);

                if (rep == null || rep.IsError)
                {
                    client = Renrafen.ToolBox.Service.ToolServer.Jd.DefaultJdClientFactory.GetLogClient(shopid, true);
                    rep = client.ExecuteWithRetry(request);
                }
                if (rep == null || rep.Success != 0)
                {
                    Log.WriteLog("京东上传order日志失败");
                }
            }
            catch (Exception err)
            {
                Log.WriteLog("京东上传order日志失败");
                Log.WriteLog(err.Message);
            }
        }

        private static String getSign(JdDictionary parameters, String secret)
        {
            // Sorting uses the default string comparer for keys. Each non-empty key is appended
            // followed by its value, and the whole string is wrapped in two copies of the secret.
            // For example, {b:2, a:1} with secret S becomes "Sa1b2S" before hashing.
            IDictionary<String, String> sortedParams = new SortedDictionary<string, string>(parameters);
            IEnumerator<KeyValuePair<String, String>> dem = sortedParams.GetEnumerator();
            StringBuilder query = new StringBuilder(secret);
            while (dem.MoveNext())
            {
                String key = dem.Current.Key;
                String value = dem.Current.Value;
                if (!string.IsNullOrEmpty(key))
                {
                    query.Append(key).Append(value);
                }
            }
            query.Append(secret);

            MD5 md5 = MD5.Create();
            byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                result.Append(bytes[i].ToString("X2"));
            }
            // "X2" yields two uppercase hex digits per byte, so the 16-byte MD5 becomes 32
            // characters. These are then lowercased.
            return result.ToString().ToLower();
        }

        private static string GetLocalIp()
        {
            string localIP = string.Empty;
            string url = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Url", "IPUrl", "");
            // An empty setting or either of the two listed values falls back to the built-in page.
            if (string.IsNullOrEmpty(url) || url == "http://20140507.ip138.com/ic.asp" || url == "http://1111.ip138.com/ic.asp")
            {
                url = "http://city.ip138.com/ip2city.asp";
            }
            WebClient client1 = new WebClient();
            string Str1 = client1.DownloadString(url);
            // Captures the first dotted quad of 1–3 digit groups, optionally in brackets. Octets
            // are not range-checked, and the first part stays empty when nothing matches.
            string ss1 = @"[[]{0,1}(?<ip>[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3})[]]{0,1}";
            System.Text.RegularExpressions.Match matchresult1 =
                     System.Text.RegularExpressions.Regex.Match(Str1, ss1);
            if (matchresult1.Success)
            {
                localIP = matchresult1.Groups["ip"].Value;
            }

            System.Net.IPAddress[] addressList = Dns.GetHostAddresses(Dns.GetHostName());
            string ip = "";
            if (addressList.Length > 0)
            {
                foreach (IPAddress item in addressList)
                {
                    System.Text.RegularExpressions.Regex objRegex1 =
                        new System.Text.RegularExpressions.Regex(@"[[]{0,1}(?<ip>[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3})[]]{0,1}");

                    // IPv6 addresses never match the pattern. The last matching address in list
                    // order is kept, or an empty string if none matches.
                    if (!string.IsNullOrEmpty(objRegex1.Match(item.ToString()).Groups[0].Value))
                    {
                        ip = item.ToString();
                    }
                }
            }
            localIP = localIP + "," + ip + "," + GetHardWareID();

            return localIP;
        }

        private static string GetMac()
        {
            String mac = "00-00-00-00-00-00-00-E0";

            ManagementClass mc;
            string name = Dns.GetHostName();
            mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            // Every adapter configuration is scanned, and the last IP-enabled one's MAC wins. If
            // no adapter is IP-enabled, the constant default above is returned.
            foreach (ManagementObject mo in moc)
            {
                if (mo["IPEnabled"].ToString() == "True")
                {
                    mac = mo["MacAddress"].ToString();
                }
            }
            return mac;

        }

        /// <summary>
        ///  取磁盘型号
        /// </summary>
        /// <returns>硬盘型号</returns>
        private static string GetDiskDriveID()
        {
            String PhysicalMedia_SerialNumber = "";
            ManagementClass mc = new ManagementClass("Win32_DiskDrive");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                //取的是硬盘的型号 不轻易变化       
                PhysicalMedia_SerialNumber += mo.Properties["Model"].Value.ToString();
            }

            return PhysicalMedia_SerialNumber;
        }

        /// <summary>
        ///  返回硬件信息
        /// </summary>
        /// <returns></returns>
        private static string GetHardWareID()
        {
            string hardID = string.Empty;

            // GetMac runs its WMI query again here, separately from the call each upload makes for
            // DeviceId.
            hardID = GetMac() + "," + GetDiskDriveID();
            Log.WriteLog("获取session出错！");
            return hardID;


        }

        private static string GetTimeStamp()
        {
            // Convert.ToInt64 rounds the fractional seconds to the nearest whole number rather
            // than truncating, so 1.6 seconds becomes 2.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }
    }
}
