/*
 * Builds per-shop API clients from shop records and turns token responses into shop fields.
 * GetMTClient loads the shop through a lazily created static DAO, accepts only shops whose Sysid
 * is 49, and gives the client the decrypted Authcode as its session. GetAuthcode writes an
 * encrypted access token, expiry times and the refresh token onto the shop passed to it. The
 * refresh token is kept in Remark, which APIMTOrderService later sends to the refresh endpoint.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IPresenter;
using System;

namespace Renrafen.ToolBox.Business.Service.ToolServer.MT
{
    internal static class DefaultMTClientExtendFactory
    {
        /// <summary>
        /// Created on first use by GetShopById and then shared by every call.
        /// </summary>
        private static IShopSetDao _shopSetDao = null;

        #region 获取Session
        /// <summary>
        /// 根据店铺Id获取店铺Session
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = Common.ObjectGetter.GetDao<IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }

        /// <summary>
        /// 根据店铺Id获取api
        /// </summary>
        public static DefaultMTClientExtend GetMTClient(int shopId)
        {
            DefaultMTClientExtend ralveNixClient = null;
            // Returns null when shopId is zero or negative, when the shop is not found, or when
            // its Sysid is not 49; a shop without an Authcode yields a client with a null session.
            if (shopId > 0)
            {
                Sys_shop shop = GetShopById(shopId);
                if (shop != null && shop.Sysid == 49)
                {
                    string mtSession = GetSession(shop);
                    ralveNixClient = new DefaultMTClientExtend(RALVENIX.Api.MTAppInfo.ReqURL, RALVENIX.Api.MTAppInfo.AppId, RALVENIX.Api.MTAppInfo.AppSecret, mtSession);
                }
            }
            return ralveNixClient;
        }


        /// <summary>
        /// 依照码表返回对应的Session
        /// </summary>
        /// <param name="shop">店铺</param>
        /// <returns></returns>
        private static string GetSession(Sys_shop shop)
        {
            string mtSession = null;
            if (shop == null)
            {
                IShopMTPresenter shopTaoBaoPre = Common.ObjectGetter.GetPresenter<IShopMTPresenter>();
                bool succ = shopTaoBaoPre.EditShop(shop);
                return mtSession;
            }
            // The stored Authcode is encrypted, so it is decrypted here with RijndaelCrypt before
            // becoming the client session; an empty Authcode gives null.
            if (shop != null && !string.IsNullOrEmpty(shop.Authcode))
            {
                return CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode);
            }
            return mtSession;
        }

        /// <summary>
        /// 获取2个TOKEN
        /// </summary>
        private static bool GetAuthcode(string responseContent, ref Sys_shop shop)
        {
            // A statusCode other than the literal 0000000 marks failure and leaves the shop
            // untouched; a missing statusCode counts as success.
            bool succ = true;
            JObject m_jsonObj = (JObject)JsonConvert.DeserializeObject(responseContent);
            JValue valueOfStatusCode = (JValue)m_jsonObj["statusCode"];
            //传回错误的status
            if (valueOfStatusCode != null)
            {
                if (CommonUtil.DataConvert.ToString(valueOfStatusCode.Value) != "0000000")
                {
                    succ = false;
                }
            }
            if (succ)
            {
                JValue valueOfAccessToken = (JValue)m_jsonObj["access_token"];
                if (valueOfAccessToken != null)
                {
                    // The access token is stored encrypted, matching the decryption in GetSession;
                    // an empty token is stored as it is.
                    shop.Authcode = CommonUtil.DataConvert.ToString(valueOfAccessToken.Value);
                    if (!string.IsNullOrEmpty(shop.Authcode))
                    {
                        shop.Authcode = CommonUtil.RijndaelCrypt.EncryptTo(shop.Authcode);
                    }
                }

                JValue valueOfExpiredTime = (JValue)m_jsonObj["access_expires_in"];
                if (valueOfExpiredTime != null)
                {
                    // Expiry fields arrive as second timestamps and are converted by
                    // StampToDateTime.
                    shop.R2_expires_in = StampToDateTime(CommonUtil.DataConvert.ToString(valueOfExpiredTime.Value));
                }

                JValue valueOfRefreshToken = (JValue)m_jsonObj["refresh_token"];
                if (valueOfRefreshToken != null)
                {
                    // The refresh token goes into Remark, which is where GetResponse reads it
                    // from.
                    shop.Remark = CommonUtil.DataConvert.ToString(valueOfRefreshToken.Value);
                }

                JValue value_refresh_expires_in = (JValue)m_jsonObj["refresh_expires_in"];
                if (value_refresh_expires_in != null)
                {
                    shop.W2_expires_in = StampToDateTime(CommonUtil.DataConvert.ToString(value_refresh_expires_in.Value));
                }
            }

            return succ;
        }
        /// <summary>
        /// 秒级的时间戳转换为DateTime
        /// </summary>
        /// <param name="timeStamp">秒级时间戳</param>
        /// <returns></returns>
        private static DateTime StampToDateTime(string timeStamp)
        {
            // Seconds become ticks by appending seven zeros, since one second is 10,000,000 ticks.
            // For example, "60" becomes 600000000 ticks, and the result is one minute after the
            // Unix epoch as converted by ToLocalTime.
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));  // 当地时区
            // long.Parse throws on an empty, fractional or non-numeric string; GetAuthcode has no
            // catch, so the exception reaches its caller.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }
        #endregion
        

    }
}
