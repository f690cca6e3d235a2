using Ixvonex.Api.Request;
using DalreTro.Request;
using Renrafen.ToolBox.Business.BLL.ToolServer.Ixvonex;
using Renrafen.ToolBox.Business.IService.Authentication;
using Renrafen.ToolBox.Business.IService.ToolServer.Ixvonex;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.SysAPI;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Ixvonex
{
    /// <summary>
    /// Internal wrapper for product, stock, album and template calls, forwarding each one to
    /// IAPIIxvonexItemService by shopId.
    /// </summary>
    class APIIxvonexItem : IAPIIxvonexItem
    {
        IAPIIxvonexItemService _aPIIxvonexItemService = null;
        public APIIxvonexItem(IAPIIxvonexItemService aPIIxvonexItemService)
        {
            // The service is set once and never checked for null.
            this._aPIIxvonexItemService = aPIIxvonexItemService;
        }
        /// <summary>
        /// 获取发布的产品
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::Ixvonex.Api.Response.OfferGetPublishOfferListResponse PublishOfferListGet(global::Ixvonex.Api.Request.OfferGetPublishOfferListRequest request, int shopId)
        {
            // Offer types come from global::Ixvonex.Api, because the enclosing .Ixvonex namespace
            // would otherwise capture the name.
            return this._aPIIxvonexItemService.PublishOfferListGet(request, shopId);
        }
        /// <summary>
        /// 获取所有的产品
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::Ixvonex.Api.Response.OfferGetAllOfferListResponse AllOfferListGet(global::Ixvonex.Api.Request.OfferGetAllOfferListRequest request, int shopId)
        {
            return this._aPIIxvonexItemService.AllOfferListGet(request, shopId);
        }
        /// <summary>
        /// 获取产品基本信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::Ixvonex.Api.Response.OfferGetResponse OfferGet(global::Ixvonex.Api.Request.OfferGetRequest request, int shopId)
        {
            return this._aPIIxvonexItemService.OfferGet(request, shopId);
        }
        /// <summary>
        /// 根据类目ID获取商品参数模板
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::Ixvonex.Api.Response.ProductAttributesGetResponse ProductAttributesGet(global::Ixvonex.Api.Request.ProductAttributesGetRequest request, int shopId)
        {
            return this._aPIIxvonexItemService.ProductAttributesGet(request, shopId);
        }
        /// <summary>
        /// 修改产品整包库存
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::Ixvonex.Api.Response.OfferModifyStockResponse OfferModifyStock(global::Ixvonex.Api.Request.OfferModifyStockRequest request, int shopId)
        {
            // Whole-package stock update. OfferModifyIncrement below is the per-style variant and
            // uses a different request type.
            return this._aPIIxvonexItemService.OfferModifyStock(request, shopId);
        }
        /// <summary>
        /// 修改产品单款库存
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::Ixvonex.Api.Response.OfferModifyIncrementResponse OfferModifyIncrement(global::Ixvonex.Api.Request.OfferModifyIncrementRequest request, int shopId)
        {
            return this._aPIIxvonexItemService.OfferModifyIncrement(request, shopId);
        }
        /// <summary>
        /// 修改产品数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::Ixvonex.Api.Response.OfferModifyResponse OfferModify(global::Ixvonex.Api.Request.OfferModifyRequest request, int shopId)
        {
            return this._aPIIxvonexItemService.OfferModify(request, shopId);
        }
        /// <summary>
        /// 发布产品
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::Ixvonex.Api.Response.OfferNewResponse OfferNew(global::Ixvonex.Api.Request.OfferNewRequest request, int shopId)
        {
            // Publishes a new product. A repeated call publishes again, because this layer does no
            // deduplication.
            return this._aPIIxvonexItemService.OfferNew(request, shopId);
        }
        /// <summary>
        /// 批量修改产品
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::Ixvonex.Api.Response.OffersModifyResponse OffersModify(global::Ixvonex.Api.Request.OffersModifyRequest request, int shopId)
        {
            return this._aPIIxvonexItemService.OffersModify(request, shopId);
        }
        /// <summary>
        /// 批量删除产品
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::Ixvonex.Api.Response.OfferDeleteResponse OfferDelete(global::Ixvonex.Api.Request.OfferDeleteRequest request, int shopId)
        {
            // Deletion is sent as requested, with no confirmation or undo at this layer.
            return this._aPIIxvonexItemService.OfferDelete(request, shopId);
        }
        /// <summary>
        /// 根据商品ID查询商品自定义分类
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::Ixvonex.Api.Response.CategoryGetSelfCatlistResponse CategoryGetSelfCatlist(global::Ixvonex.Api.Request.CategoryGetSelfCatlistRequest request, int shopId)
        {
            return this._aPIIxvonexItemService.CategoryGetSelfCatlist(request, shopId);
        }
        /// <summary>
        /// 获取相册列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::Ixvonex.Api.Response.IbankAlbumListResponse IbankAlbumList(global::Ixvonex.Api.Request.IbankAlbumListRequest request, int shopId)
        {
            return this._aPIIxvonexItemService.IbankAlbumList(request, shopId);
        }
        /// <summary>
        /// 获取指定相册
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::Ixvonex.Api.Response.IbankAlbumGetResponse IbankAlbumGet(global::Ixvonex.Api.Request.IbankAlbumGetRequest request, int shopId)
        {
            return this._aPIIxvonexItemService.IbankAlbumGet(request, shopId);
        }
        /// <summary>
        /// 上传商品图片
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::Ixvonex.Api.Response.IbankImageUploadResponse IbankImageUpload(global::Ixvonex.Api.Request.IbankImageUploadRequest request, int shopId)
        {
            // Parameter order is (request, shopId), whatever order the doc comment lists.
            return this._aPIIxvonexItemService.IbankImageUpload(request, shopId);
        }
        /// <summary>
        /// 获取运费模板
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::Ixvonex.Api.Response.DeliveryTemplateListResponse DeliveryTemplateList(DeliveryTemplateListRequest request, int shopId)
        {
            // These types are resolved through the using directives, so an unqualified name that
            // exists in both imported SDKs would be ambiguous.
            return this._aPIIxvonexItemService.DeliveryTemplateList(request, shopId);
        }
        /// <summary>
        /// 获取代销信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::Ixvonex.Api.Response.AgentProductGetResponse AgentProductGet(AgentProductGetRequest request, int shopId)
        {
            return this._aPIIxvonexItemService.AgentProductGet(request, shopId);
        }
        /// <summary>
        /// 1688获取产品详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DalreTro.Response.ixvonexProductGetResponse ProductGet(ixvonexProductGetRequest request, int shopId)
        {
            // Uses DalreTro types, not Ixvonex.Api, so the response shape differs from OfferGet.
            return this._aPIIxvonexItemService.ProductGet(request, shopId);
        }
        /// <summary>
        /// 获取1688自主产品基本信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DalreTro.Response.IxvonexProductListGetResponse ProductListGet(IxvonexProductListGetRequest request, int shopId)
        {
            return this._aPIIxvonexItemService.ProductListGet(request, shopId);
        }
    }
}
