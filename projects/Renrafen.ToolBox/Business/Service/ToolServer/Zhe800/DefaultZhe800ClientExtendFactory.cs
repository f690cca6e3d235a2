/*
 * Builds DefaultZhe800ClientExtend instances for a given endpoint URL. The overloads differ in
 * where the session comes from. It can come from a shop loaded by id (renewed through
 * IShopZhe800Presenter when missing or near expiry, then decrypted), from a ShopViewEntity's
 * AuthCode as held, or from a raw authcode. Each overload pairs the session with Zhe800AppInfo's
 * key and secret and with a password built from the current time. GetAuthcode separately maps a
 * token JSON response onto a shop row.
 */
using System;
using Renrafen.ToolBox.ViewEntity;
using CommonUtil = Renrafen.CommonUtil.Common;

using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.CommonUtil;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Zhe800
{
    internal class DefaultZhe800ClientExtendFactory
    {
        /// <summary>
        /// 店铺Dao
        /// </summary>
        private static IShopSetDao _shopSetDao;
        /// <summary>
        /// The DAO is resolved on first use and kept in a static field shared across calls.
        /// </summary>
        private static DbEntity.Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = Common.ObjectGetter.GetDao<IShopSetDao>();
            }

            return _shopSetDao.GetShopById(shopId);
        }
        /// <summary>
        /// Returns null when shopId is not positive, when the shop is not found, or when its Sysid
        /// is not 21.
        /// </summary>
        public static DefaultZhe800ClientExtend GetZhe800Client(int shopId, string url)
        {
            DefaultZhe800ClientExtend client = null;
            if (shopId > 0)
            {
                var shop = GetShopById(shopId);
                if (shop != null && shop.Sysid == 21)
                {
                    string sszgpassword = GetSszgpassword();
                    string session = GetSession(shop);
                    client = new DefaultZhe800ClientExtend(url, Zhe800AppInfo.AppKey, Zhe800AppInfo.AppSecret, sszgpassword, session);
                }
            }
            return client;
        }
        public static DefaultZhe800ClientExtend GetZhe800Client(ShopViewEntity shop, string url)
        {
            DefaultZhe800ClientExtend client = null;
            if (shop != null && shop.SysId == 21)
            {
                string sszgpassword = GetSszgpassword();
                // AuthCode is passed exactly as the view entity holds it, without the decrypt or
                // renewal done by the id overload.
                string session = shop.AuthCode;
                client = new DefaultZhe800ClientExtend(url, Zhe800AppInfo.AppKey, Zhe800AppInfo.AppSecret, sszgpassword, session);
            }
            return client;
        }

        /// <summary>
        /// No shop lookup or Sysid check is made here. The given authcode, even null, becomes the
        /// session.
        /// </summary>
        public static DefaultZhe800ClientExtend GetZhe800Client(string authcode, string url)
        {
            DefaultZhe800ClientExtend client = null;
            string sszgpassword = GetSszgpassword();
            client = new DefaultZhe800ClientExtend(url, Zhe800AppInfo.AppKey, Zhe800AppInfo.AppSecret, sszgpassword, authcode);
            return client;
        }
        private static string GetSession(DbEntity.Sys_shop shop)
        {
            string session = null;
            if (shop == null)
            {

                var presenter = Common.ObjectGetter.GetPresenter<IShopZhe800Presenter>(); //通过工厂类Common.ObjectGetter获取接口实例，而不是直接用new,这样可以调用目标类的其他公共方法
                var editValue = presenter.EditShop(shop);  //通过Presenter调用Service修改店铺对象
                return session;
            }
            // Renewal runs when there is no auth code, when no expiry is recorded, or when expiry
            // falls within the next 12 hours. For example, at 09:00 an expiry of 20:00 the same
            // day is before 21:00, so it triggers renewal. The log line is written after every
            // attempt, whatever EditShop returns.
            if (string.IsNullOrEmpty(shop.Authcode) || shop.R2_expires_in == DateTime.MinValue || shop.R2_expires_in <= DateTime.Now.AddHours(12))
            {
                var presenter = Common.ObjectGetter.GetPresenter<IShopZhe800Presenter>();
                var editValue = presenter.EditShop(shop);
                Log.WriteLog("自动获取授权信息失败");
            }
            // Decrypts the Authcode the shop object holds after the renewal step. An empty one
            // leaves session null.
            if (shop != null && !string.IsNullOrEmpty(shop.Authcode))
            {
                session = RijndaelCrypt.DecryptTo(shop.Authcode);
            }
            return session;
        }

        /// <summary>
        /// Returns false and leaves the shop untouched when error_code is present and above 0.
        /// Otherwise it copies the token fields from "data" onto the shop and returns true.
        /// </summary>
        private static bool GetAuthcode(string responseContent, ref DbEntity.Sys_shop shop)
        {
            bool isopreation = true;
            var result = (JObject)JsonConvert.DeserializeObject(responseContent);
            var error_code = (JValue)result["error_code"];
            if (error_code != null)
            {
                if (DataConvert.ToInt(error_code.Value) > 0)
                {
                    isopreation = false;
                }
            }
            if (isopreation)
            {
                var access_token = (JValue)result["data"]["access_token"];
                if (access_token != null)
                {
                    shop.Authcode = DataConvert.ToString(access_token.Value);
                    if (!string.IsNullOrEmpty(shop.Authcode))
                    {
                        // The token is stored encrypted, matching the decrypt in GetSession.
                        shop.Authcode = RijndaelCrypt.EncryptTo(shop.Authcode);
                    }
                }
                var expires_in = (JValue)result["data"]["expires_in"];
                if (expires_in != null)
                {
                    // Expiry is set to expires_in seconds after TaobaoTime. For example, 86400
                    // gives the same time one day later.
                    shop.R2_expires_in = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime
                        .AddSeconds(DataConvert.ToDouble(DataConvert.ToInt(expires_in.Value)));
                }
                var refresh_token = (JValue)result["data"]["refresh_token"];
                if (refresh_token != null)
                {
                    // The refresh token is kept in Remark, unencrypted.
                    shop.Remark = DataConvert.ToString(refresh_token.Value);
                }
            }
            return isopreation;
        }
        /// <summary>
        /// 获取sszgPassword
        /// </summary>
        private static string GetSszgpassword()
        {
            var str = "PASSWORD_PREFIX_PLACEHOLDER"; //标识字符串
                                          // 获取当前零点时间
            var startTime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime s1 = DateTime.Parse(startTime);
            // Appends the minutes elapsed since midnight of TaobaoTime's date to the fixed marker
            // string. For example, at 10:30:15 TotalMinutes is 630.25, so the result ends in
            // "630.25".
            return (str + Renrafen.ToolBox.Tool.ToolServer.Taobao
                                                .TaobaoTime.Subtract(s1)
                                                .TotalMinutes.ToString());
        }
    }
}
