/*
 * Sends ware, SKU, image and price request objects through clients obtained from
 * DefaultJdClientFactory and returns the typed response. Almost every method uses the same
 * three-stage fallback. First it executes with GetClient(shopId, true, false), or
 * GetClient(shopId, true) in four read methods. If that response is null or has IsError set, it
 * tries GetClient(shopId, true, true). If that also fails, it makes a last call through
 * GetClient(shopId) and returns that response without checking it. The class has no fields, so
 * calls share no state apart from whatever the factory keeps, and WareProductDetailSearchListGet
 * alone stops after two stages and uses shop id 0.
 */
using BeltaRel.Request.Ware;
using BeltaRel;
using BeltaRel.Response.Ware;
using BeltaRel.Response.Order;
using BeltaRel.Request.Order;
using BeltaRel.Request.Price;
using BeltaRel.Response.Price;
using BeltaRel.request.ware;
using BeltaRel.response.ware;
using BeltaRel.request.sku;
using BeltaRel.response.sku;
using Renrafen.ToolBox.Service.ToolServer.Jd;
using BeltaRel.Response.Stock;
using BeltaRel.Request.Stock;
using BeltaRel.Response.SkuState;
using BeltaRel.Response.Sku;
using BeltaRel.Request.Sku;
using Renrafen.ToolBox.Business;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Model;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IService.ToolServer.Jd;


namespace Renrafen.ToolBox.Business.Service.ToolServer.Jd
{
    /// <summary>
    /// The class has no access modifier, so it is internal to its assembly and is reached through
    /// IAPIJdItemService. No method alters, validates or copies the request; the caller must fill
    /// in every field beforehand, and the same instance is passed to each stage.
    /// </summary>
    class APIJdItemService:IAPIJdItemService, IServiceBase
    {

        #region 新增单个商品商详信息

        /// <summary>
        /// Worked path: stage one returns a response with IsError true, stage two with the (shopId,
        /// true, true) client returns null, and stage three's response is handed back as it is.
        /// Callers therefore still need their own null and IsError check on the result.
        /// </summary>
        public WareAddResponse WareAdd(WareAddRequest request, int shopId)
        {
            // The first stage uses the three-argument overload with its last flag false. Only the
            // second stage flips that flag to true, so the order of the GetClient calls sets which
            // client is tried first.
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true, false);
            WareAddResponse result = client.ExecuteWithRetry(request);
            // A null response and one flagged IsError are treated the same, and either one sends
            // the request on to the next client.
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            // This is evaluated after stage two whether or not stage two ran. If stage one already
            // succeeded, result is still that response, this test is false, and the stage-one
            // result falls through to the return below.
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                // The final stage returns at once and does not look at IsError or null, unlike the
                // two stages before it.
                return client.ExecuteWithRetry(request);
            }
            return result;
        }

        #endregion

        #region 修改商品

        /// <summary>
        /// Same three-stage chain as WareAdd, applied to an update request. Only the request and
        /// response types differ, so a change to the fallback order must be made here separately.
        /// </summary>
        public WareUpdateResponse WareUpdate(WareUpdateRequest request, int shopId)
        {
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true, false);
            WareUpdateResponse result = client.ExecuteWithRetry(request);
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            return result;
        }

        #endregion

        #region 删除一条商品

        /// <summary>
        /// Delete request with the standard chain. The request can reach up to three clients when
        /// the earlier responses are null or in error.
        /// </summary>
        public WareDeleteResponse WareDelete(WareDeleteRequest request, int shopId)
        {
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true, false);
            WareDeleteResponse result = client.ExecuteWithRetry(request);
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            return result;
        }

        #endregion

        #region 商品读取

        /// <summary>
        /// Unlike the write methods above, stage one gets its client from the two-argument
        /// GetClient(shopId, true) overload. Stages two and three match the rest of the class.
        /// </summary>
        public WareGetResponse WareGet(WareGetRequest request, int shopId)
        {
            // Which value this overload supplies for the omitted third flag is decided inside
            // DefaultJdClientFactory, not here.
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true);
            WareGetResponse result = client.ExecuteWithRetry(request);
            // Falls back to the (shopId, true, true) client on a null or error response, just as
            // the three-argument-first methods do.
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Listing update through the standard chain. A success at any stage ends the chain there,
        /// so at most three calls are made and as few as one.
        /// </summary>
        public WareUpdateListingResponse WareUpdateListing(WareUpdateListingRequest request, int shopId)
        {
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true, false);
            WareUpdateListingResponse result = client.ExecuteWithRetry(request);
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            return result;
        }

        /// <summary>
        /// Delisting update with the same three stages and the same unchecked final response as the
        /// other write methods.
        /// </summary>
        public WareUpdateDelistingResponse WareUpdateDelisting(WareUpdateDelistingRequest request, int shopId)
        {
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true, false);
            WareUpdateDelistingResponse result = client.ExecuteWithRetry(request);
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            return result;
        }

        /// <summary>
        /// List query with stage one on the three-argument overload, unlike WareListSearch below,
        /// which starts with the two-argument form.
        /// </summary>
        public WareListResponse WareList(WareListRequest request, int shopId)
        {
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true, false);
            WareListResponse result = client.ExecuteWithRetry(request);
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            return result;
        }

        /// <summary>
        /// One of the four methods that start with GetClient(shopId, true). The others are WareGet,
        /// WareDelistingGet and WareProductimageGet.
        /// </summary>
        public WareListSearchResponse WareListSearch(WareListSearchRequest request, int shopId)
        {
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true);
            WareListSearchResponse result = client.ExecuteWithRetry(request);
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            return result;
        }

        /// <summary>
        /// Same two-argument first stage as WareGet. Stage two runs only when stage one's response
        /// is null or has IsError set.
        /// </summary>
        public WareDelistingGetResponse WareDelistingGet(WareDelistingGetRequest request, int shopId)
        {
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true);
            WareDelistingGetResponse result = client.ExecuteWithRetry(request);
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            return result;
        }

        /// <summary>
        /// Product image read with the two-argument first stage. The last stage's response is
        /// returned unchecked, as in every three-stage method.
        /// </summary>
        public WareProductimageGetResponse WareProductimageGet(WareProductimageGetRequest request, int shopId)
        {
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true);
            WareProductimageGetResponse result = client.ExecuteWithRetry(request);
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            return result;
        }


        /// <summary>
        /// Property-image read through the standard chain, starting with the three-argument
        /// overload whose last flag is false.
        /// </summary>
        public WarePropimgsGetResponse WarePropimgsGet(WarePropimgsGetRequest request, int shopId)
        {
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true, false);
            WarePropimgsGetResponse result = client.ExecuteWithRetry(request);
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            return result;
        }

        /// <summary>
        /// Property-image add. Like the other write calls, the same request object can be executed
        /// up to three times when earlier responses are null or in error.
        /// </summary>
        public WarePropimgAddResponse WarePropimgAdd(WarePropimgAddRequest request, int shopId)
        {
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true, false);
            WarePropimgAddResponse result = client.ExecuteWithRetry(request);
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            return result;
        }

        /// <summary>
        /// Property-image delete with the standard three-stage chain.
        /// </summary>
        public WarePropimgDeleteResponse WarePropimgDelete(WarePropimgDeleteRequest request, int shopId)
        {
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true, false);
            WarePropimgDeleteResponse result = client.ExecuteWithRetry(request);
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            return result;
        }

        /// <summary>
        /// Property-image update with the standard three-stage chain. It differs from
        /// WarePropimgAdd only in its request and response types.
        /// </summary>
        public WarePropimgUpdateResponse WarePropimgUpdate(WarePropimgUpdateRequest request, int shopId)
        {
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true, false);
            WarePropimgUpdateResponse result = client.ExecuteWithRetry(request);
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            return result;
        }

        /// <summary>
        /// Property-image search with the standard three-stage chain, beginning with the (shopId,
        /// true, false) client.
        /// </summary>
        public WarePropimgsSearchResponse WarePropimgsSearch(WarePropimgsSearchRequest request, int shopId)
        {
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true, false);
            WarePropimgsSearchResponse result = client.ExecuteWithRetry(request);
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            return result;
        }

        /// <summary>
        /// Listing read with the three-argument first stage, not the two-argument form used by the
        /// other read methods WareGet and WareListSearch.
        /// </summary>
        public WareListingGetResponse WareListingGet(WareListingGetRequest request, int shopId)
        {
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true, false);
            WareListingGetResponse result = client.ExecuteWithRetry(request);
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            return result;
        }

        /// <summary>
        /// The method name leaves out the "Ware" that appears in its request and response type
        /// names, so callers find it under this shorter name. Behaviour is the standard three-stage
        /// chain.
        /// </summary>
        public WareReadSearchWare4ValidResponse WareReadSearch4Valid(WareReadSearchWare4ValidRequest request, int shopId)
        {
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true, false);
            WareReadSearchWare4ValidResponse result = client.ExecuteWithRetry(request);
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            return result;
        }

		/// <summary>
		/// 获取商品
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
        public WarePriceGetResponse WareProductDetailSearchListGet(WarePriceGetRequest request)
        {
            // There is no shop id parameter, so the literal 0 is passed as the shop id to both
            // GetClient calls.
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(0, true, false);
            WarePriceGetResponse result = client.ExecuteWithRetry(request);
            // Only one fallback follows: null or IsError here leads to the (0, true, true) client
            // and nothing after it.
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(0, true, true);
                result = client.ExecuteWithRetry(request);
            }
            // With no third stage, the value returned can be null or an error response from stage
            // two. Callers must check both.
            return result;
        }

        /// <summary>
        /// Image write update through the standard three-stage chain for the given shop.
        /// </summary>
        public ImageWriteUpdateResponse ImageWriteUpdate(ImageWriteUpdateRequest request, int shopId)
        {
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true, false);
            ImageWriteUpdateResponse result = client.ExecuteWithRetry(request);
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            return result;
        }

      

        /// <summary>
        /// Fetches one SKU through the standard chain. The first non-null, non-error response from
        /// stage one or two is returned, otherwise whatever stage three yields.
        /// </summary>
        public SkuReadFindSkuByIdResponse SkuReadFindSkuByIdGet(SkuReadFindSkuByIdRequest request, int shopId)
        {
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true, false);
            SkuReadFindSkuByIdResponse result = client.ExecuteWithRetry(request);
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            return result;
        }

        /// <summary>
        /// The method name does not match its SkuReadSearchSkuList request type. It uses the same
        /// three-stage fallback as the other shop-scoped methods.
        /// </summary>
        public SkuReadSearchSkuListResponse GetWareSkuList(SkuReadSearchSkuListRequest request, int shopId)
        {
            DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shopId, true, false);
            SkuReadSearchSkuListResponse result = client.ExecuteWithRetry(request);
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId, true, true);
                result = client.ExecuteWithRetry(request);
            }
            if (result == null || result.IsError)
            {
                client = DefaultJdClientFactory.GetClient(shopId);
                return client.ExecuteWithRetry(request);
            }
            // Reached only when stage one or stage two produced a non-null response without
            // IsError. Stage three always returns earlier.
            return result;
        }

    }
}
