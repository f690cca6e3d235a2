/*
 * Service contract for Alibaba item calls, with request and response types drawn from both the
 * Ixvonex.Api and DalreTro namespaces. Every method takes one SDK request plus the shop id and
 * returns that call's response. It covers offer listing, reading, creating, modifying and
 * deleting, plus categories, image bank albums and uploads, delivery templates, and agent product
 * and product queries.
 */
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using DalreTro.Request;
using DalreTro.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.Ixvonex
{
    /// <summary>
    /// 阿里巴巴商品服务接口
    /// </summary>
    interface IAPIIxvonexItemService : IServiceBase
    {
        /// <summary>
        /// The published-offer list and the all-offer list are separate calls with separate request
        /// types.
        /// </summary>
        OfferGetPublishOfferListResponse PublishOfferListGet(OfferGetPublishOfferListRequest request, int shopId);
        OfferGetAllOfferListResponse AllOfferListGet(OfferGetAllOfferListRequest request, int shopId);
        OfferGetResponse OfferGet(OfferGetRequest request, int shopId);
        ProductAttributesGetResponse ProductAttributesGet(ProductAttributesGetRequest request, int shopId);
        /// <summary>
        /// Four modify calls are available: stock only, an increment, one full offer, and several
        /// offers at once.
        /// </summary>
        OfferModifyStockResponse OfferModifyStock(OfferModifyStockRequest request, int shopId);
        OfferModifyIncrementResponse OfferModifyIncrement(OfferModifyIncrementRequest request, int shopId);
        OfferModifyResponse OfferModify(OfferModifyRequest request, int shopId);
        OfferNewResponse OfferNew(OfferNewRequest request, int shopId);
        OffersModifyResponse OffersModify(OffersModifyRequest request, int shopId);
        OfferDeleteResponse OfferDelete(OfferDeleteRequest request, int shopId);
        CategoryGetSelfCatlistResponse CategoryGetSelfCatlist(CategoryGetSelfCatlistRequest request, int shopId);
        /// <summary>
        /// The image bank calls list albums, read one album, and upload an image.
        /// </summary>
        IbankAlbumListResponse IbankAlbumList(IbankAlbumListRequest request, int shopId);
        IbankAlbumGetResponse IbankAlbumGet(IbankAlbumGetRequest request, int shopId);
        IbankImageUploadResponse IbankImageUpload(IbankImageUploadRequest request, int shopId);
        DeliveryTemplateListResponse DeliveryTemplateList(DeliveryTemplateListRequest request, int shopId);
        AgentProductGetResponse AgentProductGet(AgentProductGetRequest request, int shopId);
        ixvonexProductGetResponse ProductGet(ixvonexProductGetRequest request, int shopId);
        IxvonexProductListGetResponse ProductListGet(IxvonexProductListGetRequest request, int shopId);
    }
}
