/*
 * Runs the login flow. The common login view is built on first use, filled from the last user, and
 * shown modally only when no user is logged in yet. OnLogin runs the service login under a
 * progress bar. After every attempt, whether it succeeded or not, the MAC address and client IP
 * are stored in user config before the view is told the result. The client IP comes from a remote
 * handler called with a time-based password, with the first local IPv4 address as the fallback.
 */
using System;
using System.Collections.Generic;

using Autofac;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IPresenter;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Business.Entity.Upgrade;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Response.Login;
using Renrafen.ApiClient.LogisticsApi;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business.IView;
using Renrafen.ToolBox.Business.Presenter;
using System.Net;
using System.Text;
using System.Net.Sockets;
namespace Renrafen.ToolBox.Presenter
{
    class LoginPresenter : ILoginPresenter
    {
        private ILoginService _loginService = null;

        private ILoginView _loginView = null;

        public LoginPresenter(ILoginService loginService)
        {
            _loginService = loginService;
        }


        /// <summary>
        /// The view entity and the Presenter are set when the view is first created, so they are in
        /// place before any caller uses the view.
        /// </summary>
        private ILoginView LoginView
        {
            get
            {
                if (_loginView == null)
                {
                    _loginView = ObjectGetter.GetViewByName<ILoginView>(LoginViewEnum.COMMON_LOGIN_VIEW.ToString());
                    _loginView.ViewEntity = ObjectGetter.Container.Resolve<LoginViewEntity>();
                    _loginView.Presenter = this;
                }
                return _loginView;
            }
        }

        public bool LoginUseForm()
        {
            _loginService.InitialViewEntityUseLastUser(LoginView.ViewEntity);
            LoginView.InitialView();
            // A non-empty current user name skips the dialog and counts as a successful login.
            if (string.IsNullOrEmpty(CurrentLoginUser.UserName))
            {
                return LoginView.ShowViewUseDialog();
            }
            else
            {
                return true;
            }
        }

        public void OnLogin()
        {
            // The progress-bar runner returns an object, which is converted back to a bool here.
            object result = ExcuteUseProgessBar.Excute("登录", Login);
            bool loginSuc = DataConvert.ToBoolean(result);
            // Both lookups run before the view learns the outcome, so a slow network call in
            // GetClientIp delays LoginSuc or LoginFail.
            GetLocalMac();
            GetClientIp();
           
            if (loginSuc)
            {

                LoginView.LoginSuc();
            }
            else
            {
                LoginView.LoginFail();
            }
        }

        private object Login(params object[] parms)
        {
            return Login();
        }

        private bool Login()
        {
            return _loginService.Login(LoginView.ViewEntity);
        }

        public void OnWebSite()
        {
            string url = _loginService.GetWebSiteUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 获取客户端IP
        /// </summary>
        private void GetClientIp()
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Headers.Add("User-Agent", "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/68.0.3440.84 Safari/537.36");
                    wc.Credentials = CredentialCache.DefaultCredentials;
                    byte[] buffer = wc.DownloadData(string.Format(AppConfig.GetConfig("AppConfig", "Domain", "UserService").TrimEnd('/') + "/api/GetCiilentIPHandler.ashx?renrafenPassword={0}", GetSszgpassword()));

                    string smpAppResult = RijndaelCrypt.DecryptTo(Encoding.UTF8.GetString(buffer));
                    if (string.IsNullOrEmpty(smpAppResult) || smpAppResult == "0.0.0.0")
                    {
                        List<string> iplist= GetLocalIpAddress("InterNetwork");
                        if (iplist.Count > 0)
                        {
                            ConfigData.SetUserConfig("AppConfig", "Client", "ClientIP", iplist[0]);
                        }
                            
                    }
                    else
                    {
                        ConfigData.SetUserConfig("AppConfig", "Client", "ClientIP", smpAppResult);
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取客户端Ip是失败!" + ex.Message);
            }
        }

        /// <summary>
        ///生成密码
        /// </summary>
        /// <returns></returns>
        public string GetSszgpassword()
        {

            // The password is this prefix followed by the minutes elapsed since midnight of the
            // clock value, formatted with the current culture. Example: at 08:30:15, TotalMinutes
            // is 510.25, so the suffix is "510.25".
            string str1 = "PLACEHOLDER_PASSWORD_PREFIX";
            string a = Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime dtBasic = DateTime.Parse(a);

            TimeSpan ssszgtimeSpan = Taobao.TaobaoTime.Subtract(dtBasic);
            return str1 + ssszgtimeSpan.TotalMinutes.ToString();
        }

        /// <summary>
        /// 获取本机的IP地址
        /// </summary>
        /// <returns></returns>
        public List<string> GetLocalIpAddress(string netType)
        {

            // An empty netType returns every address. Otherwise addresses are kept when their
            // AddressFamily name equals netType: "InterNetwork" selects IPv4 and "InterNetworkV6"
            // selects IPv6. Addresses keep the order DNS returned them in.
            string strHostName = System.Net.Dns.GetHostName();  //得到本机的主机名
            IPAddress[] ipEntry = System.Net.Dns.GetHostAddresses(strHostName); //取得本机IP   
            List<string> ListIp = new List<string>();
            if (netType == string.Empty)
            {
                for (int i = 0; i < ipEntry.Length; i++)
                {
                    ListIp.Add(ipEntry[i].ToString());
                }

            }
            else
            {
                for (int i = 0; i < ipEntry.Length; i++)
                {
                    if (ipEntry[i].AddressFamily.ToString() == netType)
                    {
                        ListIp.Add(ipEntry[i].ToString());
                    }
                }
            }


            return ListIp;
        }

        public void GetLocalMac()
        {
            // The stored MAC is overwritten on every login attempt.
            string mac = MacGetter.GetMacAddress();
            ConfigData.SetUserConfig("AppConfig", "Mac", "MacValue", mac);
        }

    }
}
