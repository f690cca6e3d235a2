/*
 * Wraps Suning inventory and inventory-address API calls for one shop, and adds a single
 * token-renewal retry on top of the client's own retrying. Every public method follows the same
 * path. It takes a client for the shop from DefaultSuningClientExtendFactory, runs the request
 * through ExecuteWithRetry and inspects respError.error_code. When that code contains "authority"
 * or "inexistence", the method loads the shop record through the lazily created IShopSetDao and
 * asks SuningTokenGetter.ReGetToken to renew the token. If renewal succeeds, the same request is
 * sent once more with a newly obtained client. In every other case the first response is returned
 * as it is.
 */
using suning_api_sdk.BizRequest.CustomInventoryRequest;
using suning_api_sdk.BizResponse.CustomInventoryResponse;
using Renrafen.ToolBox.Business.IService.ToolServer.Suning;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Suning
{
    class APISuningInventoryService : IAPISuningInventoryService, IServiceBase
    {
        /// <summary>
        /// Static, so all instances share it. It stays null until GetShopById first needs it.
        /// </summary>
        private static IShopSetDao _shopSetDao;

        /// <summary>
        /// Returns the second response when the token was renewed. Otherwise it returns the first
        /// one, which may still carry the authorization error.
        /// </summary>
        public InvaddressAddResponse InvaddressAdd(InvaddressAddRequest request, int shopId)
        {
            // A client is fetched from the factory on every call, keyed by shopId; this class
            // keeps no client of its own.
            DefaultSuningClientExtend client = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            // ExecuteWithRetry does its own retrying, and the check below only looks at what it
            // finally returns.
            InvaddressAddResponse response = client.ExecuteWithRetry(request);
            // This is a case-sensitive substring test, so a code that merely contains "authority"
            // somewhere inside a longer code qualifies, while "Authority" does not. A null
            // response, a null respError or an empty code skips renewal, and the response is
            // returned unchanged.
            if ((response != null)
                && response.respError != null
                && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                // If no shop is found for shopId, renewal is skipped and the original error
                // response is returned.
                Sys_shop shop = GetShopById(shopId);
                // Because && short-circuits, ReGetToken is never called with a null shop. A false
                // result from ReGetToken also falls through to the original response.
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    // The first client is not reused for the second attempt; the factory is asked
                    // again after the token has been renewed.
                    client = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    // Only one renewal and resend happens. If this response still reports an
                    // authorization error, it is returned without another renewal.
                    return client.ExecuteWithRetry(request);
                }
            }
            // Reached on success, on an error code that does not match, or when renewal was not
            // possible.
            return response;
        }

        /// <summary>
        /// Uses the same renew-and-resend-once pattern as InvaddressAdd, applied to the modify
        /// request.
        /// </summary>
        public InvaddressModifyResponse InvaddressModify(InvaddressModifyRequest request, int shopId)
        {
            DefaultSuningClientExtend client = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            InvaddressModifyResponse response = client.ExecuteWithRetry(request);
            if ((response != null)
                && response.respError != null
                && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                Sys_shop shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    client = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return client.ExecuteWithRetry(request);
                }
            }
            return response;
        }

        /// <summary>
        /// A delete can go out twice, before and after token renewal, but only when the first reply
        /// carried a matching error code.
        /// </summary>
        public InvaddressDeleteResponse InvaddressDelete(InvaddressDeleteRequest request, int shopId)
        {
            DefaultSuningClientExtend client = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            InvaddressDeleteResponse response = client.ExecuteWithRetry(request);
            if ((response != null)
                && response.respError != null
                && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                Sys_shop shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    client = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return client.ExecuteWithRetry(request);
                }
            }
            return response;
        }

        /// <summary>
        /// A query follows the same path. A second query is sent only after a matching error and a
        /// successful ReGetToken.
        /// </summary>
        public InvaddressQueryResponse InvaddressQuery(InvaddressQueryRequest request, int shopId)
        {
            DefaultSuningClientExtend client = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            InvaddressQueryResponse response = client.ExecuteWithRetry(request);
            if ((response != null)
                && response.respError != null
                && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                Sys_shop shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    client = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return client.ExecuteWithRetry(request);
                }
            }
            return response;
        }

        /// <summary>
        /// The response returned here is either the first reply or the single reply after renewal;
        /// it is never merged from both.
        /// </summary>
        public InvaddressGetResponse InvaddressGet(InvaddressGetRequest request, int shopId)
        {
            DefaultSuningClientExtend client = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            InvaddressGetResponse response = client.ExecuteWithRetry(request);
            if ((response != null)
                && response.respError != null
                && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                Sys_shop shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    client = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return client.ExecuteWithRetry(request);
                }
            }
            return response;
        }

        /// <summary>
        /// Same flow as the other address methods. The caller must still inspect respError on the
        /// returned response.
        /// </summary>
        public InvaddressSetResponse InvaddressSet(InvaddressSetRequest request, int shopId)
        {
            DefaultSuningClientExtend client = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            InvaddressSetResponse response = client.ExecuteWithRetry(request);
            if ((response != null)
                && response.respError != null
                && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                Sys_shop shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    client = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return client.ExecuteWithRetry(request);
                }
            }
            return response;
        }

        /// <summary>
        /// Stock reads go through the same renewal check, so an expired token costs at most one
        /// extra round of ExecuteWithRetry.
        /// </summary>
        public InventoryGetResponse InventoryGet(InventoryGetRequest request, int shopId)
        {
            DefaultSuningClientExtend client = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            InventoryGetResponse response = client.ExecuteWithRetry(request);
            if ((response != null)
                && response.respError != null
                && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                Sys_shop shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    client = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return client.ExecuteWithRetry(request);
                }
            }
            return response;
        }

        /// <summary>
        /// For stock changes the request is resent only after the first reply reported an authority
        /// or inexistence error, so a successful change is not sent twice.
        /// </summary>
        public InventoryModifyResponse InventoryModify(InventoryModifyRequest request, int shopId)
        {
            DefaultSuningClientExtend client = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            InventoryModifyResponse response = client.ExecuteWithRetry(request);
            if ((response != null)
                && response.respError != null
                && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                Sys_shop shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    client = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return client.ExecuteWithRetry(request);
                }
            }
            return response;
        }


        /// <summary>
        /// Supplies the shop entity that SuningTokenGetter.ReGetToken needs. Callers treat a null
        /// result as "no shop" and skip renewal.
        /// </summary>
        private static Sys_shop GetShopById(int shopId)
        {
            // The DAO is fetched from ObjectGetter only while the static field is null, and is
            // then kept for later calls.
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }

            return _shopSetDao.GetShopById(shopId);
        }
    }
}
