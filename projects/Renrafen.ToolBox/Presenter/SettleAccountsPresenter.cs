/*
 * Gives the freight settlement view an embedded page address and opens the lattice-point settings
 * presenter on demand. NestUrl reads the account values from user config and builds a JSON request
 * containing the machine's IP. It signs the request with KdClient.Encrypt, URL-encodes both the
 * signature and the request, and places them in a query string. GetLocalIP finds that IP by
 * parsing route table output captured through RunApp, falling back to the local end of an outbound
 * TCP connection. This constructor, unlike the other presenters shown, does not set a Presenter on
 * its view.
 */
using System;
using System.Text;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IView;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Net.Sockets;
using Renrafen.ToolBox.Business.IPresenter;

namespace Renrafen.ToolBox.Presenter
{
    class SettleAccountsPresenter : Renrafen.ToolBox.IPresenter.ISettleAccountsPresenter
    {
        private ISettleAccountsView _settleAccountsView;
        private ISetLatticePointPresenter _setLatticePointPresenter;

        public SettleAccountsPresenter(ISettleAccountsView settleAccountsView)
        {
            this._settleAccountsView = settleAccountsView;
        }

        /// <summary>
        /// 运费结算视图
        /// </summary>
        public UserControl SettleAccountsView
        {
            get
            {
                // The as-cast yields null when the view is not a UserControl.
                return this._settleAccountsView as UserControl;
            }
        }

        /// <summary>
        /// 设置选项
        /// </summary>
        private ISetLatticePointPresenter SetLatticePointPresenter
        {
            get
            {
                // Created on first use through ObjectGetter and then cached, so every later
                // AddSetLatticePoint reuses the same presenter.
                if (this._setLatticePointPresenter == null)
                {
                    this._setLatticePointPresenter = ObjectGetter.GetPresenter<ISetLatticePointPresenter>();
                }
                return _setLatticePointPresenter;
            }
        }


        public void InitSettleAccountsView()
        {
            // The address is built once per call here, so config changes made after this are not
            // reflected until the view is initialised again.
            string nestUrl = NestUrl();

            this._settleAccountsView.InitSettleAccountsView(nestUrl);
        }



        public void AddSetLatticePoint()
        {
            SetLatticePointPresenter.Start();
        }

        /// <summary>
        /// 嵌套反馈地址
        /// </summary>
        /// <returns></returns>
        public string NestUrl()
        {
            string customerIp = GetLocalIP();
            string customerName = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "RegName", "");
            string phoneNo = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "RegPhone", "");
            string appKey = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "AppKey", "");
            string eBusinessID = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", "");

            // The signature is computed over this exact text, so the signed string and the
            // RequestData that is sent must stay character-for-character identical. A null IP from
            // GetLocalIP concatenates as an empty IPAddress value.
            string requestData = "{\"CustomerName\":\"" + customerName + "\",\"PhoneNo\":\"" + phoneNo + "\",\"IPAddress\":\"" + customerIp + "\"}";
            string dataSign = KD.Api.KdClient.Encrypt(requestData, appKey, "UTF-8");

            // Encoding happens only after signing, and both values use UTF-8, matching the charset
            // passed to Encrypt.
            dataSign = System.Web.HttpUtility.UrlEncode(dataSign, System.Text.Encoding.UTF8);
            requestData = System.Web.HttpUtility.UrlEncode(requestData, System.Text.Encoding.UTF8);
            string url = "http://api.freight.kdniao.com/homeIndex.json?" + "EBusinessID=" + eBusinessID + "&DataSign=" + dataSign + "&RequestData=" + requestData;
            // Only the base address and EBusinessID are logged; the signature and request data
            // stay out of the log.
            Renrafen.CommonUtil.Log.WriteLog("运费结算地址：" + "http://api.freight.kdniao.com/homeIndex.json?" + "EBusinessID=" + eBusinessID);
            return url;
        }

        /// <summary>
        /// 获取本地IP
        /// </summary>
        /// <returns></returns>
        public static string GetLocalIP()
        {
            string ip = RunApp("route", "print", true);

            Match m = Regex.Match(ip, "0.0.0.0\\s+0.0.0.0\\s+(\\d+.\\d+.\\d+.\\d+)\\s+(\\d+.\\d+.\\d+.\\d+)");
            if (m.Success)
            {
                // Group 1 is the gateway and group 2 is the interface address, which is the one
                // returned.
                return m.Groups[2].Value;
            }
            else
            {
                try
                {
                    // Fallback: connecting to an external host on port 80 makes the OS pick the
                    // outgoing interface, whose address is then read from the socket's local
                    // endpoint.
                    using (System.Net.Sockets.TcpClient c = new System.Net.Sockets.TcpClient())
                    {
                        c.Connect("www.baidu.com", 80);  
                        string localIp = ((System.Net.IPEndPoint)c.Client.LocalEndPoint).Address.ToString();
                        c.Close();
                        return localIp;
                    }
                }
                catch (Exception ex)
                {
                    // Any connection failure yields null rather than an exception.
                    return null;
                }

            }
        }

        /// <summary>
        /// Starts a process with no window and redirected output, gives it 100 ms, kills it if it
        /// is still running, then returns whatever it had written. With recordLog set, both the
        /// command and its output go to Trace.
        /// </summary>
        public static string RunApp(string filename, string arguments, bool recordLog)
        {
            try
            {
                if (recordLog) Trace.WriteLine(filename + " " + arguments);

                var proc = new Process();
                proc.StartInfo.FileName = filename;
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.Arguments = arguments;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.UseShellExecute = false;
                proc.Start();

                using (var sr = new StreamReader(proc.StandardOutput.BaseStream, Encoding.Default))
                {
                    // Output produced after this 100 ms window is lost, because the process is
                    // killed before the read.
                    System.Threading.Thread.Sleep(100);

                    if (!proc.HasExited)
                    {
                        proc.Kill();
                    }

                    string txt = sr.ReadToEnd();
                    sr.Close();
                    if (recordLog) Trace.WriteLine(txt);

                    return txt;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);

                // The exception message is returned in place of output, so callers cannot tell the
                // two apart; in GetLocalIP it simply fails the regex and triggers the TCP
                // fallback.
                return ex.Message;
            }
        }
    }
}
