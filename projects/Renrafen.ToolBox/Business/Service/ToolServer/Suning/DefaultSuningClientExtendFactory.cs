/*
 * Builds DefaultSuningClientExtend instances, taking endpoint, app key, secret and token from the
 * SuningAppInfo cache and, for the shop-id overloads, from the shop's database row. Test mode
 * replaces all of these with the test endpoint, the test credentials and TEST_Token. In
 * production, the app key passed in selects between the newer key pair and the default pair, and
 * GetToken supplies the token from the shop. The shop lookup uses a DAO fetched lazily into a
 * static field.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using suning_api_sdk.BizRequest;
using System;
using Renrafen.ToolBox.Business.IPresenter.Shop;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Suning
{
    /// <summary>
    /// 苏宁的API客户端工厂
    /// </summary>
    class DefaultSuningClientExtendFactory
    {
        static IShopSetDao _shopSetDao = null;

        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();

            return _shopSetDao.GetShopById(shopId);
        }

        /// <summary>
        /// 获取默认苏宁API客户端（未授权，只能用于传递token已作授权操作的请求）
        /// </summary>
        /// <param name="token"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        public static DefaultSuningClientExtend GetSuningClient(string token, string appkey)
        {
            // Used when the caller already holds a token: the token argument is kept in production
            // and replaced by TEST_Token in test mode.
            var url = string.Empty;
            var appKey = string.Empty;
            var appSecret = string.Empty;

            if (ToolBox.Service.Cache.SuningAppInfo.InTest)
            {
                url = "http://openpre.cnsuning.com/api/http/sopRequest";
                appKey = ToolBox.Service.Cache.SuningAppInfo.SnAppKey_TEST;
                appSecret = ToolBox.Service.Cache.SuningAppInfo.SnAppSecret_TEST;
            }
            else
            {
                url = "http://open.suning.com/api/http/sopRequest";
                // Any appkey other than NewSnAppKey, including null, falls back to the default
                // SnAppKey pair.
                if (appkey == ToolBox.Service.Cache.SuningAppInfo.NewSnAppKey)
                {
                    appKey = ToolBox.Service.Cache.SuningAppInfo.NewSnAppKey;
                    appSecret = ToolBox.Service.Cache.SuningAppInfo.NewSnAppSecret;
                }
                else
                {
                    appKey = ToolBox.Service.Cache.SuningAppInfo.SnAppKey;
                    appSecret = ToolBox.Service.Cache.SuningAppInfo.SnAppSecret;
                }
            }
            if (ToolBox.Service.Cache.SuningAppInfo.InTest)
                token = ToolBox.Service.Cache.SuningAppInfo.TEST_Token;

            // The token goes through Base16.ToBase16 only when it is non-empty and the URL
            // contains the text "quarovo"; otherwise it is passed on as is.
            if (!string.IsNullOrEmpty(token) && url.IndexOf("quarovo", StringComparison.OrdinalIgnoreCase) >= 0)
                token = Base16.ToBase16(token);


            return new DefaultSuningClientExtend(url, appKey, appSecret, token);
        }

        /// <summary>
        /// 获取默认苏宁API客户端（自动获取授权）
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public static DefaultSuningClientExtend GetSuningClient(int shopId)
        {
            // Requires an existing shop, since the row is dereferenced for Appkey without a null
            // check; the overload below loads the same shop again for its token.
            var shop = GetShopById(shopId);
            return GetSuningClient(shopId, shop.Appkey);
        }

        /// <summary>
        /// 获取默认苏宁API客户端（自动获取授权）
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        public static DefaultSuningClientExtend GetSuningClient(int shopId, string appkey)
        {
            var url = string.Empty;
            var appKey = string.Empty;
            var appSecret = string.Empty;
            var token = string.Empty;

            // In test mode both the appkey argument and the shop are ignored.
            if (ToolBox.Service.Cache.SuningAppInfo.InTest)
            {
                url = "http://openpre.cnsuning.com/api/http/sopRequest";
                appKey = ToolBox.Service.Cache.SuningAppInfo.SnAppKey_TEST;
                appSecret = ToolBox.Service.Cache.SuningAppInfo.SnAppSecret_TEST;
            }
            else
            {
                url = "http://open.suning.com/api/http/sopRequest";
                if (appkey == ToolBox.Service.Cache.SuningAppInfo.NewSnAppKey)
                {
                    appKey = ToolBox.Service.Cache.SuningAppInfo.NewSnAppKey;
                    appSecret = ToolBox.Service.Cache.SuningAppInfo.NewSnAppSecret;
                }
                else
                {
                    appKey = ToolBox.Service.Cache.SuningAppInfo.SnAppKey;
                    appSecret = ToolBox.Service.Cache.SuningAppInfo.SnAppSecret;
                }
            }

            if (ToolBox.Service.Cache.SuningAppInfo.InTest)
            {
                token = ToolBox.Service.Cache.SuningAppInfo.TEST_Token;
            }
            else if (!ToolBox.Service.Cache.SuningAppInfo.InTest && shopId > 0)
            {
                var shop = GetShopById(shopId);
                if (shop != null && shop.Sysid == 12)
                {
                    token = GetToken(shop);
                }
            }
            if (!string.IsNullOrEmpty(token) && url.IndexOf("quarovo", StringComparison.OrdinalIgnoreCase) >= 0)
                token = Base16.ToBase16(token);

            return new DefaultSuningClientExtend(url, appKey, appSecret, token);
        }

        static string GetToken(Sys_shop shop)
        {
            string token = string.Empty;

            if (shop != null)
            {
                // When the stored R2_expires_in is at or before the current local time, the shop
                // is first handed to the presenter's EditShop before the token is read.
                if (shop.R2_expires_in <= DateTime.Now)
                {
                    var puresenter = ObjectGetter.GetPresenter<IShopSuningPresenter>();
                    puresenter.EditShop(shop);
                }

                // The token itself comes from SuningTokenGetter; an empty string is returned only
                // when shop is null.
                return SuningTokenGetter.GetSuningToken(shop);
            }

            return token;
        }
    }
}
