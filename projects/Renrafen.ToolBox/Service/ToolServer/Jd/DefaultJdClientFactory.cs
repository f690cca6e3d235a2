/*
 * Builds JD API clients, choosing an endpoint URL and attaching an access token when the shop
 * belongs to the JD system. Shop records are looked up through a DAO that is fetched on first use
 * and kept in a static field, and tokens come from JDTokenGetter. The id-based overloads resolve
 * the shop and then delegate to the Sys_shop overloads, which pick among RequestUrl,
 * JdTransRequestUrl and RenrafenRequestUrl. Log and other-gateway clients use their own URLs. A
 * null or non-JD shop gets a client with an empty token.
 */
using System;
using Renrafen.ToolBox.DbEntity;
using BeltaRel;
using BeltaRel.Util;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Service.Cache;

namespace Renrafen.ToolBox.Service.ToolServer.Jd
{
    internal partial class DefaultJdClientExtend : DefaultJdClient
    {
        internal DefaultJdClientExtend(string serverUrl, string appKey, string appSecret, string token)
            : base(serverUrl, appKey, appSecret, token)
        {
            // The auto-property has no initializer, so it is still 0 here and this always sets it
            // to 1; callers can change it after construction.
            if (RetryTimes <= 0) RetryTimes = 1;
        }

        public int RetryTimes { get; set; }

        /// <summary>
        /// Passes 0 as the second argument to the base class's two-argument ExecuteWithRetry; the
        /// RetryTimes value is not passed along here.
        /// </summary>
        public T ExecuteWithRetry<T>(BeltaRel.Request.IJdRequest<T> request) where T : JdResponse
        {
            return ExecuteWithRetry(request, 0);
        }        
    }

	internal static class DefaultJdClientFactory
	{
		
        /// <summary>
        /// Assigned on the first GetShopById call and reused after that.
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

        /// <summary>
        /// isRenrafen only matters when isTrans is true; ordinary calls always use RequestUrl.
        /// </summary>
        public static DefaultJdClientExtend GetClient(Sys_shop shop, bool isTrans,bool isRenrafen)
        {
            // Only a shop whose Sysid matches the JD entry gets a token; every other shop falls
            // through to the token-less branches below.
            if (shop != null && shop.Sysid == (int)SysShopManager.Jd)
            {
                string token = JDTokenGetter.GetJDToken(shop);
                if (isTrans)
                {
                    if (isRenrafen)
                    {
                        return new DefaultJdClientExtend(JDAppInfo.RenrafenRequestUrl, JDAppInfo.JdAppKey, JDAppInfo.JdAppSecret, token);
                    }
                    else
                    {
                        return new DefaultJdClientExtend(JDAppInfo.JdTransRequestUrl, JDAppInfo.JdAppKey, JDAppInfo.JdAppSecret, token);
                    }
                }
                else
                {
                    return new DefaultJdClientExtend(JDAppInfo.RequestUrl, JDAppInfo.JdAppKey, JDAppInfo.JdAppSecret, token);
                }
            }
            // Uses the same URL choice as the JD branch above, but with an empty token, for a null
            // shop or a shop from another system.
            if (isTrans)
            {
                if (isRenrafen)
                {
                    return new DefaultJdClientExtend(JDAppInfo.RenrafenRequestUrl, JDAppInfo.JdAppKey, JDAppInfo.JdAppSecret, string.Empty);
                }
                else
                {
                    return new DefaultJdClientExtend(JDAppInfo.JdTransRequestUrl, JDAppInfo.JdAppKey, JDAppInfo.JdAppSecret, string.Empty);
                }
            }
            else
            {
                return new DefaultJdClientExtend(JDAppInfo.RequestUrl, JDAppInfo.JdAppKey, JDAppInfo.JdAppSecret, string.Empty);
            }
        }

        /// <summary>
        /// Unlike the GetClient overloads, this has no shopId &gt; 0 check, so GetShopById is
        /// called even for 0 or negative ids.
        /// </summary>
        public static DefaultJdClientExtend GetLogClient(int shopId,bool isRenrafen)
        {
            var shop = GetShopById(shopId);
            string token = string.Empty;
            if (shop != null && shop.Sysid == (int)SysShopManager.Jd)
            {
                token = JDTokenGetter.GetJDToken(shop);
            }
            if (isRenrafen)
            {
                return new DefaultJdClientExtend(JDAppInfo.JdRenrafenLogTransRequestUrl, JDAppInfo.JdAppKey, JDAppInfo.JdAppSecret, token);
            }
            else
            {
                return new DefaultJdClientExtend(JDAppInfo.JdLogTransRequestUrl, JDAppInfo.JdAppKey, JDAppInfo.JdAppSecret, token);
            }
        }

        /// <summary>
        /// Overloads without isRenrafen default it to false, so relayed calls use
        /// JdTransRequestUrl.
        /// </summary>
        public static DefaultJdClientExtend GetClient(Sys_shop shop, bool isTrans)
        {
            return GetClient(shop, isTrans, false);
        }

        public static DefaultJdClientExtend GetClient(Sys_shop shop)
        {
            return GetClient(shop, false);
        }

        /// <summary>
        /// Passes isTrans = false, so the client always uses RequestUrl.
        /// </summary>
        public static DefaultJdClientExtend GetClient(int shopId)
        {
            return GetClient(shopId, false);
        }

        public static DefaultJdClientExtend GetOtherClient(int shopId)
        {
            var shop = GetShopById(shopId);
            string serversUrl = "";
            //判断地址
            if (JDAppInfo.RequestUrl.IndexOf("api.jd.com") >= 0)
            {
                serversUrl = "http://gw.api.360buy.com/routerjson";
            }
            else
            {
                serversUrl = "https://api.jd.com/routerjson";
            }

            if (shop != null && shop.Sysid == (int)SysShopManager.Jd)
            {
                string token = JDTokenGetter.GetJDToken(shop);
                return new DefaultJdClientExtend(serversUrl, JDAppInfo.JdAppKey, JDAppInfo.JdAppSecret, token);
            }
            return new DefaultJdClientExtend(serversUrl, JDAppInfo.JdAppKey, JDAppInfo.JdAppSecret, string.Empty);


        }

        public static DefaultJdClientExtend GetJDClient(int shopId)
        {
            var shop = GetShopById(shopId);
            string serversUrl = "";
            // The URL is fixed here and does not depend on JDAppInfo settings.
            serversUrl = "https://api.jd.com/routerjson";

            if (shop != null && shop.Sysid == (int)SysShopManager.Jd)
            {
                string token = JDTokenGetter.GetJDToken(shop);
                return new DefaultJdClientExtend(serversUrl, JDAppInfo.JdAppKey, JDAppInfo.JdAppSecret, token);
            }
            return new DefaultJdClientExtend(serversUrl, JDAppInfo.JdAppKey, JDAppInfo.JdAppSecret, string.Empty);
        }

		public static DefaultJdClientExtend GetClient(int shopId, bool isTrans)
		{
            // An id of zero or less skips the lookup and returns a token-less client. For example,
            // shopId 0 with isTrans true yields JdTransRequestUrl with an empty token.
            if (shopId > 0)
            {
                var shop = GetShopById(shopId);
                return GetClient(shop, isTrans);
            }
            return GetClient(null, isTrans);
		}

        /// <summary>
        /// Same as the two-flag overload above, but it forwards isRenrafen, so relayed calls can
        /// reach RenrafenRequestUrl.
        /// </summary>
        public static DefaultJdClientExtend GetClient(int shopId, bool isTrans, bool isRenrafen)
        {
            if (shopId > 0)
            {
                var shop = GetShopById(shopId);
                return GetClient(shop, isTrans, isRenrafen);
            }
            return GetClient(null, isTrans, isRenrafen);
        }
	}
}
