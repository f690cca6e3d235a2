/*
 * Supplies the decrypted JD access token for a shop and, when the stored code fails, drives an
 * interactive re-authorisation. GetJDToken answers from a per-shop cache when it can. Otherwise it
 * validates the stored Authcode through AuthCodeIsRight and, on success, caches the token, fills a
 * missing Remark or UserId and downloads base data. If that fails, GetToken records a single
 * pending request in _currentGetToken and waits; a 200 ms Windows Forms timer picks the request
 * up, ReGetAuthCode opens the shop editor and validates again, and SetGetAuthCodeRs marks the
 * request finished. The waiting call polls once a second, throws on a recorded error and clears
 * the pending request.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Service.Cache;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using BeltaRel;
using BeltaRel.Request.Seller;
using BeltaRel.Response.Seller;

namespace Renrafen.ToolBox.Service.ToolServer.Jd
{
    /// <summary>
    /// 京东授权码获取管理类
    /// </summary>
    static class JDTokenGetter
    {
        /// <summary>
        /// Holds the one authorisation in progress. InExc stays true until SetGetAuthCodeRs or a
        /// failed tick clears it, and HasSart keeps the timer from starting the editor a second
        /// time.
        /// </summary>
        class CurrentGetToken
        {
            /// <summary>
            /// 正在获取token的京东网店
            /// </summary>
            public Sys_shop Shop { get; set; }

            /// <summary>
            /// 值指示是否正在处理
            /// </summary>
            public bool InExc { get; set; }

            /// <summary>
            /// 值指示本次是否启动了窗体获取token
            /// </summary>
            public bool HasSart { get; set; }

            /// <summary>
            /// 获取京东授权码时出错
            /// </summary>
            public string Error { get; set; }
        }

        /// <summary>
        /// Set once the timer exists, so later calls to Initial do nothing.
        /// </summary>
        private static bool _isInitialed = false;

        /// <summary>
        /// Maps shop id to the decrypted token. It is filled only after AuthCodeIsRight succeeds,
        /// and a shop's entry is removed when a new interactive request for that shop starts.
        /// </summary>
        private static Dictionary<int, string> _dicJDToken = null;

        /// <summary>
        /// A Windows Forms timer raises Tick on the thread that created it, which is why
        /// InitialSafe creates it through InvokeLabel.
        /// </summary>
        private static System.Windows.Forms.Timer _timer = null;

        private static DateTime _lastResreshTime = DateTime.Now;

        /// <summary>
        /// Null when no authorisation is pending; only one shop can be pending at a time.
        /// </summary>
        private static CurrentGetToken _currentGetToken = null;

        private static IShopDataDao _shopDataDao = null;

        /// <summary>
        /// Serialises the decrypt, validate and cache sequence in GetJDToken and ReGetAuthCode.
        /// </summary>
        private static object _lockObj = new object();


        static JDTokenGetter()
        {
            _dicJDToken = new Dictionary<int, string>();
            _lastResreshTime = DateTime.Now;
            _isInitialed = false;
            _currentGetToken = null;
            _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private static void Initial()
        {
            // Guarded by _isInitialed, so repeated calls add no further timers or Tick handlers.
            if (_isInitialed) return;
            //初始化定时器
            _timer = new System.Windows.Forms.Timer();
            _timer.Interval = 200;
            _timer.Tick += new EventHandler(timer_Tick);
            _timer.Enabled = true;
            //设置是否已初始化
            _isInitialed = true;
        }

        delegate void InitialDelegate();
        /// <summary>
        /// 线程安全的方式进行初始化
        /// </summary>
        private static void InitialSafe()
        {
            // When InvokeRequired is true, Initial is routed through InvokeLabel.Invoke so the
            // timer belongs to InvokeLabel's thread; otherwise it runs directly.
            if (InvokeLabel.InvokeRequired)
            {
                InitialDelegate initialDelegate = new InitialDelegate(Initial);
                InvokeLabel.Invoke(initialDelegate);
            }
            else
            {
                Initial();
            }
        }
        /// <summary>
        /// 获取京东网店授权码
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        internal static string GetJDToken(Sys_shop shop)
        {
            // Any Sysid other than 9 throws instead of returning a message as the base-data
            // downloads do.
            if (shop.Sysid != 9)
            {
                throw new Exception("必须是京东网店，才能使用京东接口");
            }
            // When Istmall is 1, the stored Authcode is decrypted and returned directly, with no
            // cache, remote validation or base-data download.
            if (shop.Istmall == 1)
            {
                return RijndaelCrypt.DecryptTo(shop.Authcode);
            }
            int shopId = shop.Id;
            //缓存中存在授权码，直接返回
            if (_dicJDToken.ContainsKey(shopId))
            {
                return _dicJDToken[shopId];
            }
            else
            {
                //检查授权码是否需要重新获取
                string authCode = shop.Authcode;
                //授权码存在，先进行校验，校验失败，则重新获取授权码
                if (!string.IsNullOrEmpty(authCode))
                {
                    // Inside the lock, the stored code is decrypted and checked remotely. On
                    // success the token is cached, Remark is filled only if empty and UserId only
                    // if not positive, the shop is saved only when one of them changed, and base
                    // data is downloaded before returning.
                    lock (_lockObj)
                    {
                        //直接从京东接口校验授权码是否正确
                        int tmpErrCode = 0;
                        string decryptTmp = RijndaelCrypt.DecryptTo(authCode);
                        string colType;
                        long userId = 0;
                        string shopName;
                        bool flag = AuthCodeIsRight(shop.Username, decryptTmp, out tmpErrCode, out colType, out userId, out shopName);
                        if (flag)
                        {
                            _dicJDToken[shopId] = decryptTmp;
                            bool needUpdate = false;
                            if (string.IsNullOrEmpty(shop.Remark))
                            {
                                shop.Remark = colType;
                                needUpdate = true;
                            }
                            if (shop.UserId <= 0)
                            {
                                shop.UserId = userId;
                                needUpdate = true;
                            }
                            if (needUpdate)
                            {
                                _shopDataDao.InsertOrUpdateShop(shop);
                            }
                            JDBaseDataService.Singleton().DownloadBaseData(shop);
                            return decryptTmp;//京东授权码成功获取
                        }
                    }

                }
                // Reached when there is no stored code or it failed validation; the timer has to
                // exist before GetToken waits, because only its tick starts the editor.
                InitialSafe();
                return GetToken(shop);
            }
        }

        /// <summary>
        /// Handed to ExcuteUseProgessBar.Excute. With no arguments it waits on the pending shop's
        /// id, or returns at once if none is pending; otherwise it converts the first argument to
        /// an int and forwards it to the int overload. It returns null in every case.
        /// </summary>
        private static object WaitAuthCodeGetFinish(params object[] parms)
        {
            if (parms == null || parms.Length == 0)
            {
                if (_currentGetToken != null && _currentGetToken.Shop.Id > 0)
                {
                    WaitAuthCodeGetFinish(_currentGetToken.Shop.Id);
                }
                else
                {
                    WaitAuthCodeGetFinish(0);
                }
            }
            else
            {
                WaitAuthCodeGetFinish(DataConvert.ToInt(parms[0]));
            }
            return null;
        }

        private static void WaitAuthCodeGetFinish(int shopId)
        {
            // A non-positive id returns without waiting or clearing anything.
            if (shopId <= 0)
            {
                return;
            }
            // Polls once a second until the pending request is no longer in progress; if nothing
            // is pending, the loop is skipped.
            while (_currentGetToken != null && _currentGetToken.InExc)
            {
                System.Threading.Thread.Sleep(1000);
            }
            // The pending request is cleared on every path, so a new one can start. The wait
            // throws only when the request belonged to this shop and carries an error; for
            // example, an editor that returned false gives 京东接口授权失败，授权码不正确.
            if (_currentGetToken != null && shopId == _currentGetToken.Shop.Id)
            {
                if (_currentGetToken != null && !string.IsNullOrEmpty(_currentGetToken.Error))
                {
                    string error = _currentGetToken.Error;
                    _currentGetToken = null;
                    throw new Exception("京东接口授权失败，" + error);
                }
                else
                {
                    _currentGetToken = null;
                }
            }
            else
            {
                _currentGetToken = null;
            }
        }

        /// <summary>
        /// 获取京东Token
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static string GetToken(Sys_shop shop)
        {
            int shopId = 0;
            // A new request starts only when none is pending, and any cached token for this shop
            // is dropped first. If another shop's request is pending, its id is remembered so this
            // call waits for it and then retries for itself.
            if (_currentGetToken == null)
            {
                _currentGetToken = new CurrentGetToken() { Shop = shop, HasSart = false, Error = string.Empty, InExc = true };
                //清理之前的授权码

                if (_dicJDToken != null && _dicJDToken.ContainsKey(shop.Id))
                {
                    _dicJDToken.Remove(shop.Id);
                }
            }
            else if (_currentGetToken.Shop != null)
            {
                shopId = _currentGetToken.Shop.Id;
            }
            // On InvokeLabel's own thread, the wait is passed to ExcuteUseProgessBar.Excute with
            // the shop id; on any other thread it blocks here directly.
            if (!InvokeLabel.InvokeRequired)
            {
                ExcuteUseProgessBar.Excute("京东接口授权", WaitAuthCodeGetFinish, shop.Id);
            }
            else
            {
                WaitAuthCodeGetFinish(shop.Id);
            }
            // Example: shop 5 calls while shop 3 is pending, so shopId is 3. The wait ends with
            // shop 3's request cleared without an exception, and the recursive call then creates
            // shop 5's own request.
            if (shopId > 0 && shop.Id != shopId)
            {
                return GetToken(shop);
            }

            // Returns an empty string when the interactive path finished without caching a token
            // for this shop.
            if (_dicJDToken.ContainsKey(shop.Id))
            {
                return _dicJDToken[shop.Id];
            }
            return string.Empty;
        }

        /// <summary>
        /// 定时刷新token
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void timer_Tick(object sender, EventArgs e)
        {
            // Acts once per request: HasSart is set before the editor opens, so later 200 ms ticks
            // skip the request even while the editor is still showing. The timer itself stays
            // enabled.
            if (_currentGetToken != null && _currentGetToken.Shop != null && !_currentGetToken.HasSart)
            {
                _currentGetToken.HasSart = true;
                Sys_shop shop = _currentGetToken.Shop;
                try
                {

                    ReGetAuthCode(shop);
                }
                catch (Exception ex)
                {
                    // If re-authorisation throws, the request is ended with the exception message,
                    // which the waiting caller then raises as its error.
                    Log.WriteLog("启动京东接口授权失败", ex);
                    _currentGetToken.InExc = false;
                    _currentGetToken.Error = ex.Message;
                }
            }
        }
        /// <summary>
        /// 校验授权码是否正确
        /// </summary>
        /// <param name="userName">登录名</param>
        /// <param name="authCode">授权码</param>
        /// <param name="errCode">错误代码</param>
        /// <param name="colType">value类型</param>
        /// <returns></returns>
        internal static bool AuthCodeIsRight(string userName, string authCode, out int errCode, out string colType, out long userId, out string shopName)
        {
            errCode = 0;
            bool flag = true;
            colType = string.Empty;
            userId = 0;
            shopName = string.Empty;
            try
            {
                // Up to three endpoints are tried in turn: RequestUrl, then JdTransRequestUrl,
                // then RenrafenRequestUrl. Control moves on only while the response is an error,
                // and each client is built with the same key, secret and code and has RetryTimes
                // set to 3.
                SellerVenderInfoGetRequest req = new SellerVenderInfoGetRequest();
                DefaultJdClientExtend client = new DefaultJdClientExtend(Cache.JDAppInfo.RequestUrl, Cache.JDAppInfo.JdAppKey, Cache.JDAppInfo.JdAppSecret, authCode);
                client.RetryTimes = 3;
                //先尝试从京东服务获取
                SellerVenderInfoGetResponse tmpRsp = client.ExecuteWithRetry(req);
                //如果失败，则尝试从转发地址获取
                if (tmpRsp.IsError)
                {
                    errCode = DataConvert.ToInt(tmpRsp.ErrCode);
                    Log.WriteLog("直接校验京东授权码失败，" + tmpRsp.ErrCode + tmpRsp.ErrMsg);

                    //京东授权码2
                    client = new DefaultJdClientExtend(Cache.JDAppInfo.JdTransRequestUrl, Cache.JDAppInfo.JdAppKey, Cache.JDAppInfo.JdAppSecret, authCode);
                    client.RetryTimes = 3;
                    tmpRsp = client.ExecuteWithRetry(req);
                }
                //如果失败，则尝试从程序的转发地址获取
                if (tmpRsp.IsError)
                {
                    errCode = DataConvert.ToInt(tmpRsp.ErrCode);
                    Log.WriteLog("直接校验京东授权码失败，" + tmpRsp.ErrCode + tmpRsp.ErrMsg);
                    //京东授权码2
                    client = new DefaultJdClientExtend(Cache.JDAppInfo.RenrafenRequestUrl, Cache.JDAppInfo.JdAppKey, Cache.JDAppInfo.JdAppSecret, authCode);
                    client.RetryTimes = 3;
                    tmpRsp = client.ExecuteWithRetry(req);
                }
                if (tmpRsp.IsError)
                {
                    errCode = DataConvert.ToInt(tmpRsp.ErrCode);
                    Log.WriteLog("中转校验京东授权码失败，" + tmpRsp.ErrCode + tmpRsp.ErrMsg);
                    // All three endpoints failed; errCode holds the code from the last one and the
                    // result is false.
                    flag = false;
                }
                else if (tmpRsp.VenderInfoResult == null)
                {
                    // A successful response without VenderInfoResult also counts as failure,
                    // leaving colType, userId and shopName empty.
                    Log.WriteLog("不存在授权码对应的京东商家");
                    flag = false;
                }
                else
                {
                    // ColType 1, 2 and 5 map to FBP, LBP and SOPL; any other value becomes SOP.
                    if (tmpRsp.VenderInfoResult.ColType == 1)
                    {
                        colType = "FBP";
                    }
                    else if (tmpRsp.VenderInfoResult.ColType == 2)
                    {
                        colType = "LBP";
                    }
                    else if (tmpRsp.VenderInfoResult.ColType == 5)
                    {
                        colType = "SOPL";
                    }
                    else
                    {
                        colType = "SOP";
                    }
                    shopName = tmpRsp.VenderInfoResult.ShopName;
                    // A null VenderId yields 0.
                    userId = tmpRsp.VenderInfoResult.VenderId == null ? 0 : tmpRsp.VenderInfoResult.VenderId.Value;
                }

            }
            catch (Exception ex)
            {
                // Any exception, such as one from a null response, is logged and the method
                // returns false.
                Log.WriteLog(ex);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 从京东重复获取授权
        /// </summary>
        /// <param name="shop"></param>
        private static void ReGetAuthCode(Sys_shop shop)
        {
            //通过窗体从京东重新取回授权码
            IShopJDPresenter shopPresenter = ObjectGetter.GetPresenter<IShopJDPresenter>();
            // The code is cleared on the object passed to EditShop; whatever the editor persists
            // is what gets reloaded and validated below.
            shop.Authcode = string.Empty;
            bool flag = shopPresenter.EditShop(shop);
            if (flag)
            {
                int shopId = shop.Id;
                // The shop is reloaded through ShopData, so validation uses the code saved by the
                // editor rather than the in-memory copy.
                shop = ShopData.GetShopById(shop.Id);
                if (shop == null)
                {
                    SetGetAuthCodeRs(shopId, "网店不存在");
                    return;
                }
                // Success is signalled whenever EditShop returned true, even if no code was stored
                // or validation failed. In that case the waiting caller finds no cached token and
                // GetToken returns an empty string.
                string authCode = shop.Authcode;
                //授权码存在，先进行校验，校验失败，则重新获取授权码
                if (!string.IsNullOrEmpty(authCode))
                {
                    // Same validate, cache, update and download sequence as in GetJDToken, under
                    // the same lock.
                    lock (_lockObj)
                    {
                        //直接从京东接口校验授权码是否正确
                        string decryptTmp = RijndaelCrypt.DecryptTo(authCode);
                        int tmpErrCode = 0;
                        string colType;
                        long userId = 0;
                        string shopName;
                        bool flag1 = AuthCodeIsRight(shop.Username, decryptTmp, out tmpErrCode, out colType, out userId, out shopName);
                        if (flag1)
                        {
                            _dicJDToken[shop.Id] = decryptTmp;
                            bool needUpdate = false;
                            if (string.IsNullOrEmpty(shop.Remark))
                            {
                                shop.Remark = colType;
                                needUpdate = true;
                            }
                            if (shop.UserId <= 0)
                            {
                                shop.UserId = userId;
                                needUpdate = true;
                            }
                            if (needUpdate)
                            {
                                _shopDataDao.InsertOrUpdateShop(shop);
                            }
                            JDBaseDataService.Singleton().DownloadBaseData(shop);
                        }
                    }
                }
                //检查京东授权码已获取
                SetGetAuthCodeRs(shop.Id, string.Empty);
                return;
            }
            // EditShop returned false, so the request ends with an error and the waiting caller
            // throws.
            SetGetAuthCodeRs(shop.Id, "授权码不正确");
        }

        /// <summary>
        /// 设置获取授权码时的错误信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="error"></param>
        private static void SetGetAuthCodeRs(int shopId, string error)
        {
            // A result for any shop other than the pending one is ignored, and that pending
            // request keeps waiting.
            if (_currentGetToken != null && _currentGetToken.Shop != null && shopId == _currentGetToken.Shop.Id)
            {
                _currentGetToken.Error = error;
                _currentGetToken.InExc = false;
            }
        }
    }
}
