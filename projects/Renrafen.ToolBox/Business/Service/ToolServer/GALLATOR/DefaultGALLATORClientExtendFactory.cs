// The client factory APIMTTHHOrderService builds its per-shop clients with, written from its callers and the token
// handling beside it: a client carries the shop's stored access token, renewed with the stored refresh token when it
// is due or when the caller asks. Asking the user to authorise again stays with APIMTTHHOrderService.GetResponse.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;

namespace Renrafen.ToolBox.Business.Service.ToolServer.GALLATOR
{
    /// <summary>
    /// 默认的连接客户端工厂类
    /// </summary>
    internal static class DefaultGALLATORClientExtendFactory
    {
        private static IShopSetDao _shopSetDao = null;

        private static object _lockObj = new object();

        /// <summary>
        /// 根据店铺Id取店铺
        /// </summary>
        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }

        /// <summary>
        /// 根据 shopid获取 client对象（令牌快到期时先刷新）
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        public static DefaultGALLATORClientExtend GetXPClient(int shopId)
        {
            return GetXPClient(shopId, false);
        }

        /// <summary>
        /// 根据 shopid获取 client对象；店铺不存在或不是团好货店铺时为 null
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <param name="needRefresh">是否先用刷新令牌换一个新的访问令牌</param>
        public static DefaultGALLATORClientExtend GetXPClient(int shopId, bool needRefresh)
        {
            if (shopId <= 0)
            {
                return null;
            }
            Sys_shop shop = null;
            lock (_lockObj)
            {
                shop = GetShopById(shopId);
                if (shop == null || shop.Sysid != GALLATORInfo.SysId)
                {
                    return null;
                }
                // 令牌到期前最后一分钟刷新
                if (needRefresh || shop.R2_expires_in <= DateTime.Now.AddMinutes(1))
                {
                    AuthTokenRefresh(shop);
                }
            }
            string session = string.IsNullOrEmpty(shop.Authcode) ? string.Empty : RijndaelCrypt.DecryptTo(shop.Authcode);
            return new DefaultGALLATORClientExtend(GALLATORInfo.RequestURL, GALLATORInfo.AppKey, GALLATORInfo.AppSecret, session);
        }

        /// <summary>
        /// 用刷新令牌（加密存放在 Appsecret）换新的访问令牌，成功时写回店铺
        /// </summary>
        /// <param name="shop">店铺</param>
        /// <returns>是否刷新成功</returns>
        private static bool AuthTokenRefresh(Sys_shop shop)
        {
            if (string.IsNullOrEmpty(shop.Appsecret))
            {
                return false;
            }
            string refreshToken = RijndaelCrypt.DecryptTo(shop.Appsecret);
            // 令牌地址与接口网关同在 .../api/v1/ 之下
            string url = GALLATORInfo.RequestURL.Substring(0, GALLATORInfo.RequestURL.LastIndexOf('/') + 1) + "oauth/token";
            string signSource = url + "?app_id=" + GALLATORInfo.AppKey + "&grant_type=refresh_token&refresh_token=" + refreshToken + GALLATORInfo.AppSecret;
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("app_id", GALLATORInfo.AppKey);
            param.Add("grant_type", "refresh_token");
            param.Add("refresh_token", refreshToken);
            param.Add("sig", GALLATORInfo.createSign(signSource));
            string responseStr = APIMTTHHOrderService.HttpPost(url, param);
            JObject jo = string.IsNullOrEmpty(responseStr) ? null : (JObject)JsonConvert.DeserializeObject(responseStr);
            if (jo != null && jo["status"] != null && jo["status"].ToString() == "0")
            {
                shop.Authcode = RijndaelCrypt.EncryptTo(jo["access_token"].ToString());
                shop.R2_expires_in = DateTime.Now.AddSeconds(DataConvert.ToInt(jo["expires_in"]));
                if (jo["refresh_token"] != null)
                {
                    shop.Appsecret = RijndaelCrypt.EncryptTo(jo["refresh_token"].ToString());
                }
                if (jo["re_expires_in"] != null)
                {
                    shop.W2_expires_in = DateTime.Now.AddSeconds(DataConvert.ToInt(jo["re_expires_in"]));
                }
                _shopSetDao.InsertOrUpdateShop(shop);
                // 新令牌同步到服务端
                APIMTTHHOrderService.gallatorPopAuthTokenRefresh(shop);
                return true;
            }
            Log.WriteLog(string.Format("刷新团好货token失败! 接口返回结果:{0}", responseStr));
            return false;
        }
    }
}
