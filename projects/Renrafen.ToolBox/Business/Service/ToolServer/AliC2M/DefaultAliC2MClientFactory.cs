/*
 * Builds DefaultAliC2MClientExtend instances for a shop, choosing the server URL and the session.
 * Every GetClient overload funnels into one of two builders. There, useTransUrl picks
 * C2MRequestUrl over OrdiRequestUrl, and the app key and secret come from IxvonexAppInfo for the
 * shop. The shop DAO is fetched on first lookup and kept in a static field shared by all callers.
 */
using Ixvonex.Api.Util;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.Business.Service.ToolServer.AliC2M;

namespace Renrafen.ToolBox.Business.Service.ToolServer.AliC2M
{
    internal static class DefaultAliC2MClientFactory
    {
        private static IShopSetDao _shopSetDao;

        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }

        public static DefaultAliC2MClientExtend GetClient(string session, bool useTransUrl,Sys_shop shop)
        {
            string serverURL = IxvonexAppInfo.OrdiRequestUrl;
            if (useTransUrl)
            {
                serverURL = IxvonexAppInfo.C2MRequestUrl;
            }

            return new DefaultAliC2MClientExtend(serverURL, IxvonexAppInfo.GetAliAppKey(shop), IxvonexAppInfo.GetAliSeckey(shop), session, "YOUR_CLIENT_PASSWORD");
        }

        public static DefaultAliC2MClientExtend GetClient(Sys_shop shop, bool useTransUrl)
        {
            string serverURL = IxvonexAppInfo.OrdiRequestUrl;
            if (useTransUrl)
            {
                serverURL = IxvonexAppInfo.C2MRequestUrl;
            }

            // Only a non-null shop with Sysid 51 gets a session from AliC2MSessionGetter. Every
            // other case builds the client with an empty session.
            if (shop != null && shop.Sysid == 51)
            {
                string session = AliC2MSessionGetter.GetIxvonexSession(shop);
                return new DefaultAliC2MClientExtend(serverURL, IxvonexAppInfo.GetAliAppKey(shop), IxvonexAppInfo.GetAliSeckey(shop), session, "YOUR_CLIENT_PASSWORD");
            }
            else
            {
                return new DefaultAliC2MClientExtend(serverURL, IxvonexAppInfo.GetAliAppKey(shop), IxvonexAppInfo.GetAliSeckey(shop), string.Empty, "YOUR_CLIENT_PASSWORD");
            }
        }

        public static DefaultAliC2MClientExtend GetClient(Sys_shop shop)
        {
            return GetClient(shop, true);
        }

        public static DefaultAliC2MClientExtend GetClient(int shopId, bool useTransUrl)
        {
            // For shopId 0 or less the shop is still looked up, but the client is built with an
            // empty session whatever its Sysid.
            if (shopId <= 0)
            {
                Sys_shop shop = GetShopById(shopId);
                return GetClient(string.Empty, useTransUrl, shop);
            }
            else
            {
                Sys_shop shop = GetShopById(shopId);
                return GetClient(shop, useTransUrl);
            }
        }

        /// <summary>
        /// Defaults to the transfer URL, the same as GetClient(Sys_shop).
        /// </summary>
        public static DefaultAliC2MClientExtend GetClient(int shopId)
        {
            return GetClient(shopId, true);
        }
    }
}
