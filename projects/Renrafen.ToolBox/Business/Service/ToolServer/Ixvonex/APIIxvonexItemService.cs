/*
 * Forwards marketplace API requests for one shop at a time. Each method asks
 * DefaultIxvonexClientFactory.GetClient for the client belonging to the given shopId, hands the
 * request to that client's ExecuteWithRetry and returns the typed response unchanged. The class
 * keeps no state of its own, so its methods can be called in any order, and retry, authentication
 * and error handling depend on the client they get. OfferModify, OfferNew and IbankImageUpload
 * differ from the rest only by passing true as a second argument to GetClient. ProductGet and
 * ProductListGet use request and response types from the DalreTro namespace instead of
 * Ixvonex.Api.
 */
using System.Security.Cryptography;

using Ixvonex.Api.Request;
using Ixvonex.Api.Response;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.IService.ToolServer.Ixvonex;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Ixvonex
{
    /// <summary>
    /// Implements IAPIIxvonexItemService and IServiceBase with the same two-step pattern in every
    /// member, so a new API call is added by copying one method and changing only the request and
    /// response types.
    /// </summary>
    class APIIxvonexItemService : IAPIIxvonexItemService, IServiceBase
    {
        /// <summary>
        /// The client is looked up on every call rather than kept in a field, so whatever GetClient
        /// returns for shopId at that moment is used; the generic argument to ExecuteWithRetry
        /// fixes which response type comes back.
        /// </summary>
        public global::Ixvonex.Api.Response.OfferGetPublishOfferListResponse PublishOfferListGet(global::Ixvonex.Api.Request.OfferGetPublishOfferListRequest request, int shopId)
        {
            DefaultIxvonexClientExtend c = DefaultIxvonexClientFactory.GetClient(shopId);
            return c.ExecuteWithRetry<OfferGetPublishOfferListResponse>(request);
        }

        public global::Ixvonex.Api.Response.OfferGetAllOfferListResponse AllOfferListGet(global::Ixvonex.Api.Request.OfferGetAllOfferListRequest request, int shopId)
        {
            DefaultIxvonexClientExtend c = DefaultIxvonexClientFactory.GetClient(shopId);
            return c.ExecuteWithRetry<OfferGetAllOfferListResponse>(request);
        }

        public global::Ixvonex.Api.Response.OfferGetResponse OfferGet(global::Ixvonex.Api.Request.OfferGetRequest request, int shopId)
        {
            DefaultIxvonexClientExtend c = DefaultIxvonexClientFactory.GetClient(shopId);
            return c.ExecuteWithRetry<OfferGetResponse>(request);
        }

        public global::Ixvonex.Api.Response.ProductAttributesGetResponse ProductAttributesGet(global::Ixvonex.Api.Request.ProductAttributesGetRequest request, int shopId)
        {
            DefaultIxvonexClientExtend c = DefaultIxvonexClientFactory.GetClient(shopId);
            return c.ExecuteWithRetry<ProductAttributesGetResponse>(request);
        }

        /// <summary>
        /// Stock changes use the one-argument GetClient, like the read calls, unlike OfferModify
        /// below.
        /// </summary>
        public global::Ixvonex.Api.Response.OfferModifyStockResponse OfferModifyStock(global::Ixvonex.Api.Request.OfferModifyStockRequest request, int shopId)
        {
            DefaultIxvonexClientExtend c = DefaultIxvonexClientFactory.GetClient(shopId);
            return c.ExecuteWithRetry<OfferModifyStockResponse>(request);
        }

        public global::Ixvonex.Api.Response.OfferModifyIncrementResponse OfferModifyIncrement(global::Ixvonex.Api.Request.OfferModifyIncrementRequest request, int shopId)
        {
            DefaultIxvonexClientExtend c = DefaultIxvonexClientFactory.GetClient(shopId);
            return c.ExecuteWithRetry<OfferModifyIncrementResponse>(request);
        }

        public global::Ixvonex.Api.Response.OfferModifyResponse OfferModify(global::Ixvonex.Api.Request.OfferModifyRequest request, int shopId)
        {
            // Passes true as the second GetClient argument, as OfferNew and IbankImageUpload also
            // do; every other method uses the one-argument call, so this flag is what sets these
            // three apart and should be kept when editing them.
            DefaultIxvonexClientExtend c = DefaultIxvonexClientFactory.GetClient(shopId, true);
            return c.ExecuteWithRetry<OfferModifyResponse>(request);
        }

        public global::Ixvonex.Api.Response.OfferNewResponse OfferNew(global::Ixvonex.Api.Request.OfferNewRequest request, int shopId)
        {
            DefaultIxvonexClientExtend c = DefaultIxvonexClientFactory.GetClient(shopId, true);
            return c.ExecuteWithRetry<OfferNewResponse>(request);
        }

        /// <summary>
        /// Despite the similar name, OffersModify uses the one-argument GetClient, unlike
        /// OfferModify above.
        /// </summary>
        public global::Ixvonex.Api.Response.OffersModifyResponse OffersModify(global::Ixvonex.Api.Request.OffersModifyRequest request, int shopId)
        {
            DefaultIxvonexClientExtend c = DefaultIxvonexClientFactory.GetClient(shopId);
            return c.ExecuteWithRetry<OffersModifyResponse>(request);
        }

        public global::Ixvonex.Api.Response.OfferDeleteResponse OfferDelete(global::Ixvonex.Api.Request.OfferDeleteRequest request, int shopId)
        {
            DefaultIxvonexClientExtend c = DefaultIxvonexClientFactory.GetClient(shopId);
            return c.ExecuteWithRetry<OfferDeleteResponse>(request);
        }

        public global::Ixvonex.Api.Response.CategoryGetSelfCatlistResponse CategoryGetSelfCatlist(global::Ixvonex.Api.Request.CategoryGetSelfCatlistRequest request, int shopId)
        {
            DefaultIxvonexClientExtend c = DefaultIxvonexClientFactory.GetClient(shopId);
            return c.ExecuteWithRetry<CategoryGetSelfCatlistResponse>(request);
        }

        public global::Ixvonex.Api.Response.IbankAlbumListResponse IbankAlbumList(global::Ixvonex.Api.Request.IbankAlbumListRequest request, int shopId)
        {
            DefaultIxvonexClientExtend c = DefaultIxvonexClientFactory.GetClient(shopId);
            return c.ExecuteWithRetry<IbankAlbumListResponse>(request);
        }

        public global::Ixvonex.Api.Response.IbankAlbumGetResponse IbankAlbumGet(global::Ixvonex.Api.Request.IbankAlbumGetRequest request, int shopId)
        {
            DefaultIxvonexClientExtend c = DefaultIxvonexClientFactory.GetClient(shopId);
            return c.ExecuteWithRetry<IbankAlbumGetResponse>(request);
        }

        public global::Ixvonex.Api.Response.IbankImageUploadResponse IbankImageUpload(global::Ixvonex.Api.Request.IbankImageUploadRequest request, int shopId)
        {
            // Image upload is the third call that requests its client with the extra true flag.
            DefaultIxvonexClientExtend c = DefaultIxvonexClientFactory.GetClient(shopId, true);
            return c.ExecuteWithRetry<IbankImageUploadResponse>(request);
        }

        public global::Ixvonex.Api.Response.DeliveryTemplateListResponse DeliveryTemplateList(global::Ixvonex.Api.Request.DeliveryTemplateListRequest request, int shopId)
        {
            DefaultIxvonexClientExtend c = DefaultIxvonexClientFactory.GetClient(shopId);
            return c.ExecuteWithRetry<DeliveryTemplateListResponse>(request);
        }

        public global::Ixvonex.Api.Response.AgentProductGetResponse AgentProductGet(global::Ixvonex.Api.Request.AgentProductGetRequest request, int shopId)
        {
            DefaultIxvonexClientExtend c = DefaultIxvonexClientFactory.GetClient(shopId);
            return c.ExecuteWithRetry<AgentProductGetResponse>(request);
        }

        /// <summary>
        /// Takes a request type from the DalreTro namespace but still runs it through the same shop
        /// client and ExecuteWithRetry, so that client must accept these requests as well as the
        /// Ixvonex.Api ones.
        /// </summary>
        public DalreTro.Response.ixvonexProductGetResponse ProductGet(DalreTro.Request.ixvonexProductGetRequest request, int shopId)
        {
            DefaultIxvonexClientExtend c = DefaultIxvonexClientFactory.GetClient(shopId);
            return c.ExecuteWithRetry<DalreTro.Response.ixvonexProductGetResponse>(request);
        }

        /// <summary>
        /// Same pattern as ProductGet, returning the DalreTro product list response for the shop.
        /// </summary>
        public DalreTro.Response.IxvonexProductListGetResponse ProductListGet(DalreTro.Request.IxvonexProductListGetRequest request, int shopId)
        {
            DefaultIxvonexClientExtend c = DefaultIxvonexClientFactory.GetClient(shopId);
            return c.ExecuteWithRetry<DalreTro.Response.IxvonexProductListGetResponse>(request);
        }
    }
}
