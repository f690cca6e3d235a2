/*
 * Declares offer, category, image bank and delivery template calls, each taking a typed request
 * plus the shopId that picks the shop. Most request and response types come from the Ixvonex.Api
 * namespaces. ProductGet and ProductListGet are different: they name their DalreTro.Response types
 * in full. That pins those responses to DalreTro even though Ixvonex.Api is imported as well.
 */
using Ixvonex.Api.Response;
using Ixvonex.Api.Request;
using DalreTro.Request;
using DalreTro.Response;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Stock has two separate calls, OfferModifyStock and OfferModifyIncrement, each with its own
    /// request type, so a change built for one cannot be passed to the other. Offer edits come in
    /// single and batched forms: OfferModify edits one offer, while OffersModify takes a batch
    /// request. OfferDelete takes one request that may cover several offers. The image bank calls
    /// come in three parts: IbankAlbumList lists albums, IbankAlbumGet reads one and
    /// IbankImageUpload adds images.
    /// </summary>
    public interface IAPIIxvonexItem //1688
    {
        /// <summary>
        /// 已发布批发供应信息列表查询
        /// </summary>
        OfferGetPublishOfferListResponse PublishOfferListGet(OfferGetPublishOfferListRequest request, int shopId);

        /// <summary>
        /// 状态为全部的供应信息列表查询
        /// </summary>
        OfferGetAllOfferListResponse AllOfferListGet(OfferGetAllOfferListRequest request, int shopId);

        /// <summary>
        /// 单个供应信息详情查询
        /// </summary>
        OfferGetResponse OfferGet(OfferGetRequest request, int shopId);

        /// <summary>
        /// 获取某类目的可选属性与可选属性值
        /// </summary>
        ProductAttributesGetResponse ProductAttributesGet(ProductAttributesGetRequest request, int shopId);

        /// <summary>
        /// 供应信息库存修改
        /// </summary>
        OfferModifyStockResponse OfferModifyStock(OfferModifyStockRequest request, int shopId);

        /// <summary>
        /// 供应信息库存增量修改
        /// </summary>
        OfferModifyIncrementResponse OfferModifyIncrement(OfferModifyIncrementRequest request, int shopId);

        /// <summary>
        /// 编辑供应信息
        /// </summary>
        OfferModifyResponse OfferModify(OfferModifyRequest request, int shopId);

        /// <summary>
        /// 新增供应信息
        /// </summary>
        OfferNewResponse OfferNew(OfferNewRequest request, int shopId);

        /// <summary>
        /// 批量编辑供应信息
        /// </summary>
        OffersModifyResponse OffersModify(OffersModifyRequest request, int shopId);

        /// <summary>
        /// 删除供应信息（支持批量）
        /// </summary>
        OfferDeleteResponse OfferDelete(OfferDeleteRequest request, int shopId);

        /// <summary>
        /// 卖家填写的基础类目获取
        /// </summary>
        CategoryGetSelfCatlistResponse CategoryGetSelfCatlist(CategoryGetSelfCatlistRequest request, int shopId);

        /// <summary>
        /// 图片空间图片分类列表查询
        /// </summary>
        IbankAlbumListResponse IbankAlbumList(IbankAlbumListRequest request, int shopId);

        /// <summary>
        /// 图片空间图片查询
        /// </summary>
        IbankAlbumGetResponse IbankAlbumGet(IbankAlbumGetRequest request, int shopId);

        /// <summary>
        /// 图片空间图片上传
        /// </summary>
        IbankImageUploadResponse IbankImageUpload(IbankImageUploadRequest request, int shopId);

        /// <summary>
        /// 可用运费模板列表查询
        /// </summary>
        DeliveryTemplateListResponse DeliveryTemplateList(DeliveryTemplateListRequest request, int shopId);

        /// <summary>
        /// 商品发布状态查询接口
        /// </summary>
        AgentProductGetResponse AgentProductGet(AgentProductGetRequest request, int shopId);
        // <summary>
        /// 商品详情（商品库）
        /// </summary>
        DalreTro.Response.ixvonexProductGetResponse ProductGet(ixvonexProductGetRequest request, int shopId);
        // <summary>
        /// 商品列表（商品库）
        /// </summary>
        DalreTro.Response.IxvonexProductListGetResponse ProductListGet(IxvonexProductListGetRequest request, int shopId);
    }
}
