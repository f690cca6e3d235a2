/*
 * Builds RRD clients for shops and turns token replies into shop fields. GetRRDClient loads the
 * shop through a DAO that is fetched once and reused. It accepts the shop only when its Sysid is
 * 42 and passes the decrypted Authcode as the client's session. GetAuthcode works the other way:
 * it reads a JSON token reply and writes the encrypted access token, the refresh token and both
 * expiry times onto the shop object.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using System;

namespace Renrafen.ToolBox.Business.Service.ToolServer.RRD
{
    internal static class DefaultRRDClientExtendFactory
    {
        /// <summary>
        /// Fetched on first use and reused for all later lookups.
        /// </summary>
        private static IShopSetDao _shopSetDao;

        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }

            return _shopSetDao.GetShopById(shopId);
        }


        public static DefaultRRDClientExtend GetRRDClient(int shopId)
        {
            DefaultRRDClientExtend rrdClient = null;

            // A zero or negative id skips the lookup, and the method returns null.
            if (shopId > 0)
            {
                Sys_shop shop = GetShopById(shopId);
                //退款器 的sysid为 42
                if (shop != null && shop.Sysid == 42)
                {
                    var session = GetSession(shop);

                    rrdClient = new DefaultRRDClientExtend(RRDAppInfo.RequestUrl,
                                                "YOUR_APP_KEY",
                                                "YOUR_APP_SECRET",
                                                session);
                }
            }

            return rrdClient;
        }

        private static string GetSession(Sys_shop shop)
        {
            string session = null;

            if (shop == null)
            {
                IShopRRDPresenter shopPresenter = ObjectGetter.GetPresenter<IShopRRDPresenter>();
                bool edited = shopPresenter.EditShop(shop);
                return session;
            }

            // A null or empty Authcode gives a null session instead of an exception.
            if (shop != null && !String.IsNullOrEmpty(shop.Authcode))
            {
                return RijndaelCrypt.DecryptTo(shop.Authcode);
            }

            return session;
        }

        private static bool GetAuthcode(String responseContent, ref Sys_shop shop)
        {
            bool resultResponse = true;
            Newtonsoft.Json.Linq.JObject jsonResult = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(responseContent);
            //校验正确性。

            Newtonsoft.Json.Linq.JValue statusCodeObj = (Newtonsoft.Json.Linq.JValue)jsonResult["statusCode"];
            // A reply with no statusCode counts as success. Only a present code other than
            // "0000000" makes the method return false and leaves the shop unchanged.
            if (statusCodeObj != null && DataConvert.ToString(statusCodeObj.Value) != "0000000")
            {
                resultResponse = false;
            }

            if (resultResponse)
            {
                Newtonsoft.Json.Linq.JValue access_token = (Newtonsoft.Json.Linq.JValue)jsonResult["access_token"];
                if (access_token != null)
                {
                    // The token is encrypted before it is stored, which matches GetSession, where
                    // it is decrypted. An empty value is stored without encryption.
                    shop.Authcode = DataConvert.ToString(access_token.Value);
                    if (!string.IsNullOrEmpty(shop.Authcode))
                    {
                        shop.Authcode =RijndaelCrypt.EncryptTo(shop.Authcode);
                    }
                }

                Newtonsoft.Json.Linq.JValue access_expires_in = (Newtonsoft.Json.Linq.JValue)jsonResult["access_expires_in"];
                if (access_expires_in != null)
                {
                    shop.R2_expires_in = StampToDateTime(DataConvert.ToString(access_expires_in.Value));
                }

                Newtonsoft.Json.Linq.JValue refresh_token = (Newtonsoft.Json.Linq.JValue)jsonResult["refresh_token"];
                if ( refresh_token!= null)
                {
                    // The refresh token goes into Remark in plain form, unlike the access token.
                    shop.Remark = DataConvert.ToString(refresh_token.Value);
                }

                Newtonsoft.Json.Linq.JValue refresh_expires_in = (Newtonsoft.Json.Linq.JValue)jsonResult["refresh_expires_in"];
                if (refresh_expires_in != null)
                {
                    shop.W2_expires_in = StampToDateTime(DataConvert.ToString(refresh_expires_in.Value));
                }


            }

            return resultResponse;
        }

        private static DateTime StampToDateTime(string timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
           // Appending seven zeros multiplies the seconds by 10,000,000, the number of TimeSpan
           // ticks per second. For example, "3600" becomes 36000000000 ticks, one hour after the
           // epoch shifted to local time. The input must be whole seconds, because a value like
           // "1.5" makes long.Parse throw.
           var d = timeStamp + "0000000";
            long lTime = long.Parse(d);
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }
    }
}
