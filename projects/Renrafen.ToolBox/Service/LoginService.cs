/*
 * Validates a login request, checks it against either a locally stored password or a list of saved
 * shops, then fills process-wide static settings and starts side tasks. Login runs CheckLogin
 * first, then the password or shop branch, then a remote login call through the login DAO whose
 * result feeds SetCurrentLoginUser, which writes the static user and app-info holders that other
 * code reads. After that it starts a background thread to report usage, writes login logs through
 * SaveLog, and refreshes a helper library file through UpdateDLL. InitialViewEntityUseLastUser
 * works the other way: it reads the last stored user back into the view model and reverses the
 * password encoding that Login applies.
 */
using Renrafen.ApiClient;
using Renrafen.ApiClient.Response.Login;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.Presenter.ToolServer;
using Renrafen.ToolBox.Business.Service;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Service.Cache;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Threading;
using user.Analysis.SDK;
using user.Analysis.SDK.Response;

namespace Renrafen.ToolBox.Service
{
    class LoginService : ILoginService, IServiceBase
    {
        private ILoginDao _loginDao = null;
        private IShopDataDao _shopDataDao = null;
        public LoginService(ILoginDao loginDao)
        {
            _loginDao = loginDao;
            // The shop DAO is fetched from the service locator rather than injected, so the
            // locator must be able to resolve IShopDataDao whenever this service is constructed.
            _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
        }

        #region ILoginService 成员
        /// <summary>
        /// 登录
        /// </summary>
        /// <returns></returns>
        public bool Login(LoginViewEntity viewEntity)
        {
			//若没有通过检查数据则返回
            bool dataValidated = CheckLogin(viewEntity);
            // CheckLogin also trims the password in place, so every later step sees the trimmed
            // value. On failure it has already set the error text on the view entity, except when
            // the entity itself is null.
            if (!dataValidated)
            {
                return false;
            }

			//获取上次登录用户
            Sys_user user = _loginDao.GetLastLoginUser();
            // With no stored user a blank one is used, so its Password is empty and the local
            // branch treats this as a first login.
            if (user == null)
            {
                user = new Sys_user();
            }

			// A system id of zero or less selects local password login, and any positive id ties
			// the login to a saved shop of that system. The local branch ends by saving the
			// encrypted password and the remember and auto-login flags under a fixed user name.
			// That happens only for a first login with an empty password or for a matching
			// password.
			if(viewEntity.LoginAccountSys<=0)
			{
				//获取密码加密串
				string password = RijndaelCrypt.EncryptTo(Base64.ToBase64(Base16.ToBase16(viewEntity.Password)));
				//如果本地没有密码记录（第一次登录该用户才会出现）
				if (string.IsNullOrEmpty(user.Password))
				{
					//且用户输入密码不为空则提醒
					if (!string.IsNullOrEmpty(viewEntity.Password))
					{
						// While no password is stored, only an empty entry is accepted. A typed
						// password is rejected with this hint rather than being saved as the new
						// one.
						viewEntity.SetErrInfo("请直接登录,不要输入任何密码（默认密码为空）！" + Environment.NewLine + "如需设置密码，请登录后在软件中设置", "Password");
						return false;
					}
				}
				//如果用户输入密码和本地记录密码不一致则提醒
				else if (user.Password != password)
				{
					// The comparison uses the encoded form. The entered text is converted to
					// base16, then base64, then encrypted, and that result must equal the stored
					// string exactly.
					viewEntity.SetErrInfo("密码不正确，请重新输入", "Password");
					return false;
				}

				//保存用户输入密码等信息到本地并直接登录
				_loginDao.SaveLoginInfo("默认用户", viewEntity.RememberPwd, password, viewEntity.AutoLogin);
			}
			else
			{//平台登录
				// This branch checks no password. It only requires the trimmed shop name to match
				// the Username of a saved shop with the same system id.
				var sysId=viewEntity.LoginAccountSys;
				var shopName=viewEntity.ActualLoginAccount;
				if (string.IsNullOrEmpty(shopName))
				{
					// An empty actual account fails before any lookup. The message shows
					// LoginAccount rather than the empty actual value.
					viewEntity.SetErrInfo("请先登录指定店铺“" + viewEntity.LoginAccount + "”", null);
					return false;
				}
				shopName=shopName.Trim();
				var isOk=false;
				var shopList=GetShopListBySysId(sysId);
				// The loop does not stop at the first match, and duplicates do no harm because
				// isOk can only turn true. The match is exact and case-sensitive, and only the
				// input side is trimmed.
				for(var i=0;i<shopList.Count;i++)
				{
					if(shopList[i].Username==shopName)
					{
						isOk=true;
					}
				}
				if(!isOk)
				{
					viewEntity.SetErrInfo("请先登录指定店铺“" + viewEntity.LoginAccount + "”", null);
					return false;
				}

			}

            // Both credentials are kept encoded and are restored by base16 decoding followed by
            // base64 decoding, the reverse of the order used to encode the local password.
            string appkey =Base64.FromBase64(Base16.FromBase16("LOGIN_APP_KEY_HEX"));
            string seckey =Base64.FromBase64(Base16.FromBase16("LOGIN_APP_SECRET_HEX"));

            string sequence = string.Empty;
            // The secret is sent as an MD5 hash. A failed response does not stop login: sequence
            // stays empty, and SetCurrentLoginUser falls back to built-in values where it reads
            // the response.
            LoginResponse response = _loginDao.LoginByPassword(appkey, MD5Crypt.Encrypt(seckey));

            if (response.IsOk)
            {
				//调用验证接口验证通过
                sequence = response.Sequence;
            }

			//设置软件全局用户信息（使用开关次数等）
            SetCurrentLoginUser(user, sequence, response);
			//更新软件使用次数
            UpdateUseCountUseOtherThread();

            // The usage report has only been started in the background, but logging and the
            // library refresh run on the calling thread, so Login returns only after both have
            // finished.
            SaveLog();

            UpdateDLL();

            // Once either branch passes, the method returns true even if the remote login call
            // failed.
            return true;
        }

        /// <summary>
        /// Downloads a replacement helper library into the Update folder unless a file larger than
        /// 100000 bytes already exists there. A missing or smaller file triggers the download, and
        /// every exception is caught and logged so that login continues.
        /// </summary>
        private void UpdateDLL()
        {
            try
            {
				//更新帮助类库
                bool isNeedUpdate = true;
                string dllPath = AppDomain.CurrentDomain.BaseDirectory + "Update/CommonUtil.dll";
                if (System.IO.File.Exists(dllPath))
                {
                    var fi = new System.IO.FileInfo(dllPath);
                    // Size is the only test: any existing file over 100000 bytes is kept whatever
                    // its content.
                    if (fi.Length > 100000)
                    {//大于100K
                        isNeedUpdate = false;
                    }
                }
                //更新新的下载
                if (isNeedUpdate)
                {
                    var client = new System.Net.WebClient();
                    // The URL is the configured upgrade domain with trailing slashes removed plus
                    // a fixed path. The downloaded file is written straight to dllPath.
                    client.DownloadFile(AppConfig.GetConfig("AppConfig", "Domain", "Upgrade").TrimEnd('/') + "/dl/CommonUtil.bak", dllPath);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新Update/CommonUtil 文件失败!" + ex.Message);
            }
        }

        /// <summary>
        /// 修改登录日志
        /// </summary>
        private void SaveLog()
        {
            // Collects the usernames of shops with system id 1 into one comma-separated entry for
            // upload. It also writes a separate local log row for each shop with system id 9 that
            // has a username.
            string shop = string.Empty;
            var shoplist = _shopDataDao.GetShops();
            if(shoplist != null && shoplist.Count>0)
            {
                foreach (var sp in shoplist)
                {
                    if (sp.Sysid == 1)
                    {
                        // Each name gets a trailing comma, so shops a and b give "a,b,". The
                        // Trim(',') below turns that into "a,b".
                        shop += sp.Username + ",";
                    }
                    //增加京东登录日志
                    if (sp.Sysid == 9)
                    {
                        if (!string.IsNullOrEmpty(sp.Username))
                        {
                            var entity = new Sys_sysLog();
                            entity.Userid = sp.Username;
                            entity.ShopId = sp.Id;
                            entity.Loginresult = (1);
                            entity.Loginmessage = string.Empty;
                            entity.Createtime = (DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            entity.Method = ("login");
                            entity.Tradeids = ("");
                            entity.TouchFiles = ("");
                            entity.Ati = "jd";

                            // These rows go to the local store through the shop DAO and are not
                            // part of the upload below. Exceptions here are not caught.
                            _shopDataDao.AddNewLog(entity);
                        }
                    }
                }
            }

            // The upload happens only when at least one system-id-1 shop has a username. Its
            // errors are logged and swallowed.
            if (!string.IsNullOrEmpty(shop))
            {
				//上传日志
                Sys_sysLog log = new Sys_sysLog();
                log.Userid = (shop.Trim(','));
                log.Loginresult = (1);
                log.Loginmessage = string.Empty;
                log.Createtime = (DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                log.Method = ("login");
                try
                {
                    YCHLogService.UpdateLog(log);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("回传御城河登录日志失败！" + ex);
                }
            }
        }

        /// <summary>
        /// Downloads a web page and takes the first dotted four-part number found in it as the
        /// public address. Any failure or a missing match yields the fixed fallback, so callers
        /// always get a non-empty string.
        /// </summary>
        private string GetLocalIp()
        {
            string strLocalIp = string.Empty;
            try
            {
                string url = ConfigData.GetSysConfig("AppConfig", "Url", "IPUrl", "");
                // An empty setting and two specific configured URLs are all replaced by the
                // default page URL.
                if (string.IsNullOrEmpty(url) || url == "http://20140507.ip138.com/ic.asp" || url == "http://1111.ip138.com/ic.asp")
                {
                    url = "http://city.ip138.com/ip2city.asp";
                }
                var wc = new System.Net.WebClient();
                string html = wc.DownloadString(url);

                // The pattern allows optional brackets around four groups of one to three digits
                // each. It does not check that each group is at most 255.
                string regex = @"[[]{0,1}(?<ip>[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3})[]]{0,1}";

                var match = System.Text.RegularExpressions.Regex.Match(html, regex);

                if (match.Success)
                {
                    strLocalIp = match.Groups["ip"].Value;
                }
            }
            catch
            {
            }

            if (string.IsNullOrEmpty(strLocalIp))
            {
                strLocalIp = "1.1.1.1";
            }

            return strLocalIp;
        }

        /// <summary>
        /// 使用其他线程更新登录服务器
        /// </summary>
        private void UpdateUseCountUseOtherThread()
        {
            // A background thread keeps Login from waiting on the network calls, and it will not
            // keep the process alive at exit.
            Thread thread = new Thread(UpdateUseCount);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Reports this login to the analysis service together with the MAC address and public IP.
        /// On success it stores the returned login id in GatherBaseInfo, and any error is only
        /// logged.
        /// </summary>
        private void UpdateUseCount()
        {
            try
            {
                //更新使用次数
                var key = AppConfig.GetConfig("AppConfig", "Domain", "Fenxi");
                if (!string.IsNullOrEmpty(key))
                {
                    // Domain is set on the SDK client type itself, so it applies to every later
                    // call through that client in the process.
                    user.Analysis.SDK.ApiClient.Domain = key;
                }

                IPInfo info = new IPInfo();
                // GetLocalIp makes its own web request, so this thread can block across two
                // network calls in sequence.
                string ip = GetLocalIp();
                string mac = MacGetter.GetMacAddress();
                // The MAC address is passed in two argument positions.
                UserLoginResponse response = user.Analysis.SDK.ApiClient.UploadUserLogin(GatherBaseInfo.AdminName, GatherBaseInfo.AdminPwd, "JALRERO", "易掌柜", mac, ip, mac, DateTime.Now);
                if (response == null)
                {
                    Log.WriteLog("获取到的登陆返回对象为空");
                }
                else
                {
                    if (response.IsError)
                    {
                        Log.WriteLog("获取到的登陆失败，" + response.ErrorMessage + "(" + response.ErrorCode + ")");
                    }
                    else
                    {
                        GatherBaseInfo.LoginId = response.LoginId;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新易掌柜使用次数失败", ex);
            }
            finally
            {
                if (InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Fills the static current-user holder and the per-platform app credential holders that
        /// other code reads. It does nothing when user is null, which Login never passes because it
        /// substitutes a blank user.
        /// </summary>
        private void SetCurrentLoginUser(Sys_user user, string sequence, LoginResponse loginResponse)
        {
            if (user != null)
            {
                CurrentLoginUser.LoginTime = DateTime.Now;
                CurrentLoginUser.RealName = user.Username;
                // Sequence is cleared here and then set below to the value from the login call,
                // which is empty when that call failed.
                CurrentLoginUser.Sequence = string.Empty;
                // UsefulLife and UserLevel are fixed values and are not taken from the login
                // response.
                CurrentLoginUser.UsefulLife = new DateTime(2020, 12, 31);
                CurrentLoginUser.UserLevel = (1);
                CurrentLoginUser.UserName = user.Username;
                CurrentLoginUser.Sequence = sequence;



                // Values wrapped in Base16 and then Base64 decoding are kept encoded in the
                // source, and the others are assigned as plain strings.
                string paipaiappid = Base64.FromBase64(Base16.FromBase16("PAIPAI_APP_ID_HEX"));

                string oAuthidstr = Base64.FromBase64(Base16.FromBase16("PAIPAI_OAUTH_ID_HEX"));
                string oAuthkeystr = Base64.FromBase64(Base16.FromBase16("PAIPAI_OAUTH_KEY_HEX"));
                PaipaiAppInfo.PpAppId = paipaiappid;
                PaipaiAppInfo.AppOAuthID = oAuthidstr;
                PaipaiAppInfo.AppOAuthkey = oAuthkeystr;
                // The second TbAppKey assignment further down overwrites this value, so only that
                // one remains after the method.
                TaobaoAppInfo.TbAppKey = Base64.FromBase64(Base16.FromBase16("TAOBAO_APP_KEY_HEX"));
                TaobaoAppInfo.TbAppSecret = ("TAOBAO_APP_SECRET");


                // These endpoints and codes come straight from configuration with no fallback.
                JDAppInfo.ItemCode = AppConfig.GetConfig("AppConfig", "Jingdong", "itemCode");
                JDAppInfo.CallbackUrl = AppConfig.GetConfig("AppConfig", "Jingdong", "callbackurl");
                JDAppInfo.RequestUrl = AppConfig.GetConfig("AppConfig", "Jingdong", "requestUrl");
                JDAppInfo.ServiceCode = AppConfig.GetConfig("AppConfig", "Jingdong", "serviceCode");
                JDAppInfo.TokenUrl = AppConfig.GetConfig("AppConfig", "Jingdong", "tokenurl");
                JDAppInfo.LoginUrl = AppConfig.GetConfig("AppConfig", "Jingdong", "loginurl");


                //阿里巴巴
                IxvonexAppInfo.AliAppKey = ConfigData.GetSysConfig("AppConfig", "Ixvonex", "AppKey", string.Empty);
                IxvonexAppInfo.AliSeckey = ConfigData.GetSysConfig("AppConfig", "Ixvonex", "AppSecret", string.Empty);

                TaobaoAppInfo.TbAppKey = Base64.FromBase64(Base16.FromBase16("TAOBAO_APP_KEY_2_HEX"));
                IxvonexAppInfo.NewAliSeckey = ConfigData.GetSysConfig("AppConfig", "Ixvonex", "newAppSecret", string.Empty);
                #region 阿里巴巴key验证
                // Each configurable credential follows the same pattern: it is read from
                // configuration, and if that gives an empty value a built-in value is used.
                if (string.IsNullOrEmpty(IxvonexAppInfo.AliAppKey))
                {
                    IxvonexAppInfo.AliAppKey = "IXVONEX_APP_KEY";
                }

                if (string.IsNullOrEmpty(IxvonexAppInfo.AliSeckey))
                {
                    IxvonexAppInfo.AliSeckey = "IXVONEX_APP_SECRET";
                }
                #endregion

                //阿里巴巴新平台
                #region 阿里巴巴新平台key验证
                if (string.IsNullOrEmpty(IxvonexAppInfo.NewAliAppKey))
                {
                    // NewAliAppKey is not read from configuration here, so it keeps any earlier
                    // value and gets the built-in one only when empty.
                    IxvonexAppInfo.NewAliAppKey = "IXVONEX_NEW_APP_KEY";
                }

                if (string.IsNullOrEmpty(IxvonexAppInfo.NewAliSeckey))
                {
                    IxvonexAppInfo.NewAliSeckey = "IXVONEX_NEW_APP_SECRET";
                }
                #endregion

                //阿里巴巴 C2M
                IxvonexAppInfo.AliC2MAppKey = ConfigData.GetSysConfig("AppConfig", "Ixvonex", "c2mAppKey", string.Empty);
                IxvonexAppInfo.AliC2MSeckey = ConfigData.GetSysConfig("AppConfig", "Ixvonex", "c2mAppSecret", string.Empty);
                #region 阿里巴巴C2M key 验证
                if (string.IsNullOrEmpty(IxvonexAppInfo.AliC2MAppKey))
                {
                    IxvonexAppInfo.AliC2MAppKey = "IXVONEX_C2M_APP_KEY";
                }

                if (string.IsNullOrEmpty(IxvonexAppInfo.AliC2MSeckey))
                {
                    IxvonexAppInfo.AliC2MSeckey = "IXVONEX_C2M_APP_SECRET";
                }
                #endregion

                //京东的密钥
                JDAppInfo.JdAppKey = ConfigData.GetSysConfig("AppConfig", "Jingdong", "AppKey", string.Empty);
                JDAppInfo.JdAppSecret = ConfigData.GetSysConfig("AppConfig", "Jingdong", "AppSecret", string.Empty);

                #region 京东验证
                // The fallbacks here are encoded strings, and the lines below decode whatever
                // value is present. A key and secret supplied through configuration must therefore
                // be in the same encoded form.
                if (string.IsNullOrEmpty(JDAppInfo.JdAppKey))
                {
                    JDAppInfo.JdAppKey = "JD_APP_KEY_HEX";
                }

                if (string.IsNullOrEmpty(JDAppInfo.JdAppSecret))
                {
                    JDAppInfo.JdAppSecret = "JD_APP_SECRET_HEX";
                }
                #endregion
                JDAppInfo.JdAppKey = Base64.FromBase64(Base16.FromBase16(JDAppInfo.JdAppKey));
                JDAppInfo.JdAppSecret = Base64.FromBase64(Base16.FromBase16(JDAppInfo.JdAppSecret));


                //苏宁.
                SuningAppInfo.SnAppKey = "SUNING_APP_KEY";
                SuningAppInfo.SnAppSecret = "SUNING_APP_SECRET_HEX";
                // The secret is decoded immediately after its encoded form is assigned.
                SuningAppInfo.SnAppSecret = Base64.FromBase64(Base16.FromBase16(SuningAppInfo.SnAppSecret));
                //test
                SuningAppInfo.SnAppKey_TEST = "SUNING_TEST_APP_KEY";
                SuningAppInfo.SnAppSecret_TEST = "SUNING_TEST_APP_SECRET";

                SuningAppInfo.TEST_Token = AppConfig.GetConfig("AppConfig", "Suning", "TestToken");
                SuningAppInfo.TEST_RefreshToken = AppConfig.GetConfig("AppConfig", "Suning", "TestRefreshToken");
                // The test flag is parsed from its configuration text through DataConvert.
                SuningAppInfo.InTest = DataConvert.ToBoolean(AppConfig.GetConfig("AppConfig", "Suning", "inTest"));
                //文章编号 苏宁新用 2014-10-20
                SuningAppInfo.ArticleCode = (AppConfig.GetConfig("AppConfig", "Suning", "ItemCode"));

                MLSAppInfo.MLSAppKey = "MLS_APP_KEY";
                MLSAppInfo.MLSAppSecret = "MLS_APP_SECRET";

                //移动微店
                SelveFenAppInfo.VDAppKey = "SELVEFEN_APP_KEY";
                SelveFenAppInfo.VDAppSecret = "SELVEFEN_APP_SECRET";

                //一号店
                YHDAppInfo.YHDAppKey = "YHD_APP_KEY";
                YHDAppInfo.YHDAppSecret = "YHD_APP_SECRET";

                //有赞
                YouZAppInfo.YouZAppKey = "GARRERIX_APP_KEY";
                YouZAppInfo.YouZAppSecret = "GARRERIX_APP_SECRET";

                //折800 zd
                Zhe800AppInfo.AppKey = "ZHE800_APP_KEY";
                Zhe800AppInfo.AppSecret = "ZHE800_APP_SECRET";

                //蘑菇街
                PELBETECAppInfo.PELBETECAppKey = "PELBETEC_APP_KEY";
                PELBETECAppInfo.PELBETECAppSecret = "PELBETEC_APP_SECRET";

                DDAppInfo.DDAppKey = "DD_APP_KEY";
                DDAppInfo.DDAppSecret = "DD_APP_SECRET";

                VPHAppInfo.VPHAppKey = "VPH_APP_KEY";
                VPHAppInfo.VPHAppSecret = "VPH_APP_SECRET";

                WMAppInfo.WMAppKey = "WM_APP_KEY";
                WMAppInfo.WMAppSecret = "WM_APP_SECRET";

                MDAppInfo.MDAppKey = "MD_APP_KEY";
                MDAppInfo.MDAppSecret = "MD_APP_SECRET";

                //贝贝网 bb
                BBAppInfo.BBAppKey = "BB_APP_KEY";
                BBAppInfo.BBAppSecret = "BB_APP_SECRET";

                //聚美 jm
                JPAppInfo.JPAppKey = "JP_APP_KEY";
                JPAppInfo.JPAppSecret = "JP_APP_SECRET";

                BRINERENAppInfo.BRINERENAppKey = "BRINEREN_APP_KEY";
                BRINERENAppInfo.BRINERENAppSecret = "BRINEREN_APP_SECRET";

                //有贝
                if (loginResponse.IsOk)
                {
                    // These are the only credentials taken from the remote login response. When
                    // that call failed, built-in values are used instead.
                    YupooAppInfo.YpAppKey = loginResponse.YpAppKey;
                    YupooAppInfo.YpSeckey = loginResponse.YpAppSecret;
                }
                else
                {
                    YupooAppInfo.YpAppKey = "YUPOO_APP_KEY";
                    YupooAppInfo.YpSeckey = "YUPOO_APP_SECRET";
                }

                #region 短信用户key修正
                SMSAPPInfo.SmsAppKey = ConfigData.GetSysConfig("AppConfig", "CrmSms", "AppKey", string.Empty);
                if (string.IsNullOrEmpty(SMSAPPInfo.SmsAppKey))
                {
                    SMSAPPInfo.SmsAppKey = "SMS_APP_KEY";
                }

                SMSAPPInfo.SmsSeckey = ConfigData.GetSysConfig("AppConfig", "CrmSms", "AppSecret", string.Empty);
                if (string.IsNullOrEmpty(SMSAPPInfo.SmsSeckey))
                {
                    SMSAPPInfo.SmsSeckey = "SMS_APP_SECRET";
                }
                #endregion

                //分销王
                PELRENIXAppInfo.AppKey = "PELRENIX_APP_KEY";
                PELRENIXAppInfo.AppSecret = "PELRENIX_APP_SECRET";

                BELTETRAAppInfo.OrgName = "YOUR_ORG_NAME";

                CCJAppInfo.OrgName = "YOUR_ORG_NAME";

            }
        }

        /// <summary>
        /// 使用上一用户的设置初始化用户登录视图模型
        /// </summary>
        /// <param name="loginViewEntity"></param>
        public void InitialViewEntityUseLastUser(LoginViewEntity loginViewEntity)
        {
            // A null view entity is ignored.
            if (loginViewEntity == null)
            {
                return;
            }

            //获取上次登录用户
            Sys_user user = _loginDao.GetLastLoginUser();
            //如果存在则将上次用户信息初始化视图模型
            if (user != null)
            {
                loginViewEntity.RememberPwd = user.Rememberpwd;
                loginViewEntity.AutoLogin = user.AutoLogin;
                //如果记住密码
                if (loginViewEntity.RememberPwd)
                {
                    // Reverses Login's encoding step by step: decrypt, then base64 decode, then
                    // base16 decode, which gives back the originally typed password.
                    loginViewEntity.Password = Base16.FromBase16(Base64.FromBase64(RijndaelCrypt.DecryptTo(user.Password)));
                }
            }

        }

        #endregion


        //检查数据合法性
        private bool CheckLogin(LoginViewEntity viewEntity)
        {
            // Returns false without setting any error text when the entity is null.
            if (viewEntity == null)
            {
                return false;
            }

            // Trims in place so the caller's entity keeps the trimmed password. Password is
            // assumed to be non-null here.
            viewEntity.Password = viewEntity.Password.Trim();
            // Length is counted after trimming, so 20 characters with surrounding spaces still
            // pass.
            if (viewEntity.Password.Length > 20)
            {
                viewEntity.SetErrInfo("请检查输入的密码，正确密码在20个字符之内", "Password");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Login uses this lookup for its platform branch.
        /// </summary>
        public System.Collections.Generic.IList<Sys_shop> GetShopListBySysId(int sysId)
        {
            return _shopDataDao.GetShopsBySysId(sysId);
        }

        public string GetWebSiteUrl()
        {
            // Reads the website setting through the login DAO rather than AppConfig.
            return _loginDao.GetConfig("AppConfig", "Domain", "WebSite");
        }
    }
}
