/*
 * Gathers static helpers: freeing the print component's port by killing other processes found
 * through netstat, probing the native print manager library, building template and region lists
 * for pickers, running a one-time installer, and fetching a timestamp from a remote service with a
 * local-clock fallback. Most members stand alone. The HTTP path runs Timestamp, then sendByGet,
 * then GetWebRequest and GetResponseAsString, then Unicode2String, and GetParams relies on
 * ConvertMD5 and BytesTohexString for its signature. Shared static state is the run-once flag of
 * SetupAlipay and the fallback flag behind Timestamp, which is read and written under a lock.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.IO;
using Renrafen.CommonUtil;
using System.Net;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Web;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;


namespace Jalrero.OrderCommon.Common
{
    /// <summary>
    /// Mostly static members; an instance only stores the id passed to its constructor.
    /// </summary>
    public class CommonHelper
    {
        public static readonly string DZMDSecret = "YOUR_DZMD_SECRET";

        private static bool m_bSetupOnce = false;


        public int _sysid = -1;
        public CommonHelper(int sysid)
        {
            _sysid = sysid;
        }

        /// <summary>
        /// 检测打印组件端口是否被占用
        /// </summary>
        /// <param name="printToolEnum">打印组件</param>
        /// <returns>True:未被占用或关闭其他进程</returns>
        public static bool CheckPortOccupy(PrintToolEnum printToolEnum)
        {
            // Looks up the port and process name of the chosen print component; any other process
            // that listens on or is bound to that port is collected for the user to kill.
            int port = PrintToolGetter.GetPrintToolPort(printToolEnum);
            string processName = PrintToolGetter.GetPrintToolProcessName(printToolEnum);
            List<ProcessMsgInfo> preInfoList = new List<ProcessMsgInfo>();
            // cmd.exe is started with redirected input and output so netstat's text can be read
            // line by line. Writing exit makes cmd end, which closes the output stream and ends
            // the read loop below.
            Process prc = new Process();
            //设置要启动的进程
            prc.StartInfo.FileName = "cmd.exe";
            prc.StartInfo.UseShellExecute = false;
            prc.StartInfo.RedirectStandardInput = true;
            prc.StartInfo.RedirectStandardOutput = true;
            prc.StartInfo.RedirectStandardError = true;
            prc.StartInfo.CreateNoWindow = true;
            //启动
            prc.Start();
            //输入信息
            prc.StandardInput.WriteLine("netstat -ano");
            prc.StandardInput.WriteLine("exit");

            Regex reg = new Regex(@"\s+", RegexOptions.Compiled);
            // Matching on the suffix ':port' of the local address covers IPv4 rows and bracketed
            // IPv6 rows alike. Header and blank lines start with neither TCP nor UDP and are
            // skipped.
            string strPortOccupy = ":" + Convert.ToString(port);
            string row;
            while ((row = prc.StandardOutput.ReadLine()) != null)
            {
                row = row.Trim();

                if (row.StartsWith("TCP", StringComparison.OrdinalIgnoreCase))
                {
                    row = reg.Replace(row, ",");
                    string[] data = row.Split(new char[] { ',' });
                    // TCP    0.0.0.0:135            0.0.0.0:0              LISTENING       1364

                    if (data[1].EndsWith(strPortOccupy))
                    {
                        // TCP rows carry a state column, so the pid is the fifth field.
                        int pid = int.Parse(data[4]);
                        Process psNode = Process.GetProcessById(pid);

                        // The print component's own process and pid 0 are left alone; only other
                        // holders of the port are listed.
                        if (processName != psNode.ProcessName && pid != 0)
                        {
                            preInfoList.Add(new ProcessMsgInfo()
                            {
                                Pid = Convert.ToString(pid),
                                Port = Convert.ToString(port),
                                Name = psNode.ProcessName,
                                Title = psNode.MainWindowTitle
                            });
                        }
                    }
                }
                else if (row.StartsWith("UDP", StringComparison.OrdinalIgnoreCase))
                {
                    row = reg.Replace(row, ",");
                    string[] data = row.Split(new char[] { ',' });
                    //UDP    0.0.0.0:500            *:*                                    1364

                    if (data[1].EndsWith(strPortOccupy))
                    {
                        // UDP rows have no state column, so the pid sits one field earlier than in
                        // TCP rows.
                        int pid = int.Parse(data[3]);
                        Process psNode = Process.GetProcessById(pid);

                        if (processName != psNode.ProcessName && pid != 0)
                        {
                            preInfoList.Add(new ProcessMsgInfo()
                            {
                                Pid = Convert.ToString(pid),
                                Port = Convert.ToString(port),
                                Name = psNode.ProcessName,
                                Title = psNode.MainWindowTitle
                            });
                        }
                    }
                }
            }
            prc.Close();

            // With no other holder the method returns true without asking. Otherwise the names go
            // into one yes/no prompt, separated by ';' with the last ';' trimmed, and each pid is
            // logged.
            if (preInfoList.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("以下进程占用打印组件端口,会导致无法打印,是否关闭以下进程? \r\n 是:关闭进程,继续打印 \r\n 否:不关闭进程,停止打印 ");
                foreach (ProcessMsgInfo process in preInfoList)
                {
                    sb.Append(process.Name + ";");
                    Log.WriteLog("Pid:" + process.Pid);
                }

                if (DialogResult.Yes == (
                    DevExpress.XtraEditors.XtraMessageBox.Show(sb.ToString().TrimEnd(new char[] { ';' }), "提示", MessageBoxButtons.YesNo)))
                {
                    // On yes, each listed process is looked up again by pid. One that has exited
                    // in the meantime (ArgumentException) is skipped, while any other failure
                    // shows the reason and returns false at once, leaving later entries untouched.
                    foreach (ProcessMsgInfo process in preInfoList)
                    {
                        try
                        {
                            Process id = null;

                            try
                            {
                                id = Process.GetProcessById(DataConvert.ToInt(process.Pid));
                            }
                            catch (ArgumentException)
                            {
                                continue;
                            }

                            if (id != null)
                            {
                                id.Kill();
                            }
                        }
                        catch (Exception ex)
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(string.Format("关闭进程{0}失败! 请尝试手动关闭此进程! 原因:{1}", process.Name, ex.Message));
                            return false;
                        }
                    }
                    // True means every listed process was killed or had already gone; answering no
                    // returns false.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// One netstat match; all fields are kept as strings for display and logging.
        /// </summary>
        public class ProcessMsgInfo
        {
            public string Pid { get; set; }

            public string Name { get; set; }

            public string Port { get; set; }

            public string Title { get; set; }
        }

        /// <summary>
        /// Signatures of the two exports called in CheckIsExit, bound at run time through
        /// Marshal.GetDelegateForFunctionPointer.
        /// </summary>
        public delegate int InitPrinterManager(Char[] url);
        public delegate int ClosePrinterManager();

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WriteToConsoleCallback(IntPtr str);

        /// <summary>
        /// Win32 loader calls used by CheckIsExit to load PrinterManager.dll from a path built at
        /// run time and resolve its exports by name.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)]string lpLibFileName);
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)]string lpProcName);
        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Probes the native print manager. It loads PrinterManager.dll from the Tool\ORDERCOMMON
        /// folder, calls initPrinterManager with the chosen tool's URL and then calls
        /// closePrinterManager. It returns true only when the library and both exports are found
        /// and both calls return 0.
        /// </summary>
        public static bool CheckIsExit(string toolName)
        {
            bool result = true;
            int flag = -1;
            IntPtr handler;
            try
            {
                handler = LoadLibrary(AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\PrinterManager.dll");
            }
            catch (Exception ex)
            {
                // A system without the Windows loader (Mono off Windows) has no print component either: answered as when it is missing.
                if (ex is DllNotFoundException || ex is EntryPointNotFoundException)
                {
                    return false;
                }
                throw;
            }
            // A zero handle means the library could not be loaded, so there is nothing to free and
            // the method returns at once.
            if (handler == IntPtr.Zero)
            {
                result = false;
                return result;
            }
            IntPtr addr = GetProcAddress(handler, "initPrinterManager");
            if (addr == IntPtr.Zero)
            {
                result = false;
                FreeLibrary(handler);
                return result;
            }
            InitPrinterManager proc = (InitPrinterManager)Marshal.GetDelegateForFunctionPointer(addr, typeof(InitPrinterManager));
            string url = PrintToolGetter.GetPrintToolUrl(PrintToolGetter.GetPrintTool(toolName));
            // The tool name is resolved to its tool and then to its URL, which is passed as a char
            // array to match the delegate. A nonzero return marks the probe as failed, but close
            // is still attempted.
            flag = proc(url.ToCharArray());
            if (flag != 0)
            {
                result = false;
            }

            // Close is looked up even after a failed init; if that export is missing, the library
            // is freed and the method returns false.
            IntPtr addr2 = GetProcAddress(handler, "closePrinterManager");
            if (addr2 == IntPtr.Zero)
            {
                result = false;
                FreeLibrary(handler);
                return result;
            }
            ClosePrinterManager proc2 = (ClosePrinterManager)Marshal.GetDelegateForFunctionPointer(addr2, typeof(ClosePrinterManager));
            // An exception from close only marks the result false, so the library is still freed
            // below; flag then keeps the value from init.
            try
            {
                flag = proc2();
            }
            catch (Exception)
            {
                result = false;
            }

            if (flag != 0)
            {
                result = false;
            }
            FreeLibrary(handler);
            return result;
        }


        /// <summary>
        /// Builds the template choices. The default entry with value 0 always comes first, followed
        /// by pairs from the SysSFtemplate setting, written as name_value and separated by ';'. For
        /// 'A_1;B_2;C' the list is default/0, A/1, B/2; an item with no underscore or with more
        /// than one is dropped.
        /// </summary>
        public static List<Bean> GeetSFTemplate()
        {
            List<Bean> list = new List<Bean>();
            Bean tempBean = new Bean();
            tempBean.Name = "默认模板";
            tempBean.Value = "0";
            list.Add(tempBean);

            string template = ConfigData.GetSysConfig("AppConfig", "SysSFtemplate", "FMtemplate", "");
            if (!string.IsNullOrEmpty(template))
            {
                string[] strs = template.Split(';');
                foreach (string item in strs)
                {
                    string[] pair = item.Split('_');
                    if (pair.Length == 2)
                    {
                        list.Add(new Bean() { Name = pair[0], Value = pair[1] });
                    }
                }
            }

            return list;
        }

        public void AddSysSettingMenu(ToolStripDropDownButton btn)
        {
        }


        /// <summary>
        /// 获取省级地区
        /// </summary>
        /// <returns></returns>
        public static IList<Bean> GetProvince()
        {
            // Top-level regions are district rows with parentId 0. Each becomes a Bean with the
            // district name as Name and its id as Value. Errors are logged, and the list gathered
            // so far, possibly empty, is returned.
            IList<Bean> list = new List<Bean>();
            try
            {
                Bean temp = null;
                IList<Sys_sysDistrict> districts = BaseData.GetDistrictWhereSql(" sysid=1 and parentId=0 and del=0 ");
                if (districts != null)
                {
                    foreach (Sys_sysDistrict item in districts)
                    {
                        temp = new Bean();
                        temp.Name = item.District;
                        temp.Value = item.Id.ToString();
                        list.Add(temp);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取省级数据报错，原因是：" + ex.Message.ToString());

            }
            return list;
        }

        /// <summary>
        /// 根据省级地区，找相应的市级地区
        /// </summary>
        /// <param name="provinceId"></param>
        /// <returns></returns>
        public static IList<Bean> GetCityByProvinceId(string provinceId)
        {
            IList<Bean> list = new List<Bean>();
            try
            {
                Bean temp = null;
                int parentId;
                // A provinceId that is not an integer yields an empty list without any query; the
                // parsed value fills the {0} placeholder of the filter.
                if (!int.TryParse(provinceId, out parentId))
                {
                    return list;
                }
                IList<Sys_sysDistrict> districts = BaseData.GetDistrictWhereSql(" sysid=1 and parentId={0} and del=0  ", parentId);
                if (districts != null)
                {
                    foreach (Sys_sysDistrict item in districts)
                    {
                        temp = new Bean();
                        temp.Name = item.District;
                        temp.Value = item.Id.ToString();
                        list.Add(temp);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取市级数据报错，原因是：" + ex.Message.ToString());
            }
            return list;
        }

        /// <summary>
        /// 根据市级地区，找相应的区级地区
        /// </summary>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public static IList<Bean> GetDistrictByCityId(string cityId)
        {
            IList<Bean> list = new List<Bean>();
            try
            {
                Bean temp = null;
                int parentId;
                // Same pattern one level down: the city id becomes the parentId filter, and a
                // non-integer id returns an empty list.
                if (!int.TryParse(cityId, out parentId))
                {
                    return list;
                }
                IList<Sys_sysDistrict> districts = BaseData.GetDistrictWhereSql(" sysid=1 and parentId={0} and del=0  ", parentId);
                if (districts != null)
                {
                    foreach (Sys_sysDistrict item in districts)
                    {
                        temp = new Bean();
                        temp.Name = item.District;
                        temp.Value = item.Id.ToString();
                        list.Add(temp);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取区级数据报错，原因是：" + ex.Message.ToString());

            }
            return list;
        }

        #region 安装支付宝插件相关配置测试
        /// <summary>
        /// Runs at most once per process. The static flag is set before any work is done, so every
        /// later call returns false whatever the first call's outcome.
        /// </summary>
        public static bool SetupAlipay()
        {
            if (m_bSetupOnce)
            {
                return false;
            }
            m_bSetupOnce = true;
            try
            {
                String fileName = CurrentDomainDirectory + "/sqlite01.exe";


                // The installer is downloaded only when it is missing, then run while the calling
                // thread waits for it to exit. Download and process errors derive from
                // SystemException and are logged as failure.
                if (!File.Exists(fileName))
                {
                    WebClient webClient = new WebClient();
                    webClient.DownloadFile("https://downloads.example/files/sqlite01.exe", fileName);
                    if (!File.Exists(fileName))
                    {
                        return false;
                    }

                }
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = fileName;
                p.Start();
                p.WaitForExit();
                Log.WriteLog("安装sqllitedll.exe成功！");
                return true;
            }
            catch (SystemException ex)
            {
                Log.WriteLog("安装sqllitedll.exe失败，" + ex);
                return false;
            }
        }
        #endregion

        #region 重启程序
        public static void RestartProcess()
        {
            System.Windows.Forms.Application.Restart();
        }
        #endregion

        /// <summary>
        /// Folder of the executing assembly's first module with a trailing backslash, e.g.
        /// C:\App\bin becomes C:\App\bin\.
        /// </summary>
        public static string CurrentDomainDirectory
        {
            get
            {
                string str = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!str.EndsWith("\\")) str = str + "\\";
                return str;
            }
        }

        /// <summary>
        /// Builds the query string for logistics.getShopKey. The sign is the lowercase hex MD5 of
        /// appsecret, then each signed key followed by its value in alphabetical key order
        /// (app_key, method, param_json, timestamp, v), then appsecret again. access_token is sent
        /// in the query but is not part of the signed text, and values are appended without URL
        /// encoding.
        /// </summary>
        public static string GetParams(string appkey, string appsecret, string token, string timestamp)
        {
            var generateUrl = new StringBuilder();
            generateUrl.Append("access_token=" + token);
            generateUrl.Append("&app_key=" + appkey);
            generateUrl.Append("&method=logistics.getShopKey");
            generateUrl.Append("&param_json={}");
            generateUrl.Append("&timestamp=" + timestamp);
            generateUrl.Append("&v=2");

            string temp = appsecret + "app_key" + appkey + "methodlogistics.getShopKeyparam_json{}timestamp" + timestamp + "v2" + appsecret;
            temp = ConvertMD5(temp);
            generateUrl.Append("&sign=" + temp);
            return generateUrl.ToString();
        }

        /// <summary>
        /// The UTF-8 bytes of the text are hashed and the 32 hex digits are lowered.
        /// </summary>
        private static string ConvertMD5(string str)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            return BytesTohexString(md5.ComputeHash(Encoding.UTF8.GetBytes(str))).ToLower();
        }

        /// <summary>
        /// Two uppercase hex digits per byte, e.g. {0x0A, 0xFF} gives 0AFF; a null array gives an
        /// empty string.
        /// </summary>
        public static string BytesTohexString(byte[] bytes)
        {

            string ret = string.Empty;
            if (bytes != null)
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    builder.Append(bytes[i].ToString("X2"));
                }
                ret = builder.ToString();
            }
            return ret;
        }

        /// <summary>
        /// Guards _Isautotime. Once that flag is set, Timestamp returns the local clock without
        /// making any request.
        /// </summary>
        private static readonly object timelock = new object();
        private static bool _Isautotime = false;
        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <returns></returns>
        public static string Timestamp
        {
            get
            {
                // The server's timestamp is returned only when the reply has a non-empty message
                // that does not contain 合法 and a non-empty timestamp; that path clears the flag.
                // Any other reply, including the error JSON from sendByGet, sets the flag, so this
                // call and every later one in the process return local time in yyyy-MM-dd
                // HH:mm:ss.
                lock (timelock)
                {
                    if (_Isautotime)
                    {
                        return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }
                // The request runs outside the lock, so concurrent first callers may each query
                // the service. The local time is sent URL-encoded as the query value.
                string url = "http://timestamp.example/api/timestampCheck.ashx?timestamp=" + System.Web.HttpUtility.UrlEncode(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")); ;
                string sr = sendByGet(url);
                if (!string.IsNullOrEmpty(sr))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(sr);
                    if (jo["message"] != null && !string.IsNullOrEmpty(jo["message"].ToString()) && !(jo["message"].ToString().Contains("合法")) && jo["timestamp"] != null && !string.IsNullOrEmpty(jo["timestamp"].ToString()))
                    {
                        lock (timelock)
                        {
                            _Isautotime = false;
                        }
                        return jo["timestamp"].ToString();
                    }
                }
                lock (timelock)
                {
                    _Isautotime = true;
                }
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        /// <summary>
        /// Any exception is turned into a small JSON text holding the exception message and code
        /// 100 but no timestamp, so callers get a reply instead of an exception.
        /// </summary>
        private static string sendByGet(string url)
        {
            string result = "";
            try
            {
                string apiUrl = url;
                JALDATRO.Common.MELLEDORUtil.SetCertificatePolicy();
                HttpWebRequest request = GetWebRequest(apiUrl, "GET");
                request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                string responseCharacterSet = response.CharacterSet;
                if (string.IsNullOrEmpty(responseCharacterSet))
                {
                    responseCharacterSet = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(responseCharacterSet);
                result = Unicode2String(GetResponseAsString(response, encoding));
            }
            catch (Exception ex)
            {
                result = "{\"message\":'" + ex.Message + "',\"code\":\"100\"}";
            }
            return result;
        }

        /// <summary>
        /// Sets a 15-second timeout and keep-alive; sendByGet replaces the JSON content type set
        /// here.
        /// </summary>
        private static HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 15000;
            req.ContentType = "application/json";
            return req;
        }

        private static string Unicode2String(string source)
        {
            return new Regex(@"\\u([0-9A-F]{4})", RegexOptions.IgnoreCase | RegexOptions.Compiled).Replace(
            source, x => string.Empty + Convert.ToChar(Convert.ToUInt16(x.Result("$1"), 16)));
        }

        /// <summary>
        /// Reads the whole body with the given encoding. The finally block closes the reader, the
        /// stream and the response itself even when reading throws, so callers must not use rsp
        /// afterward.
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
                // 释放资源
                if (reader != null)
                {
                    reader.Close(); reader.Dispose();
                }
                if (stream != null)
                {
                    stream.Close(); stream.Dispose();
                }
                if (rsp != null) rsp.Close();
            }

        }
    }
}
