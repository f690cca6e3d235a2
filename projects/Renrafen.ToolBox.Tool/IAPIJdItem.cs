/*
 * Declares the ware lifecycle calls: add, update, list for sale, take off sale and delete. It also
 * has searches over listed and delisted pools, detail image edits, SKU reads and an image-and-text
 * detail update. Each call pairs a typed request with a shopId that picks the shop. The one
 * exception is WareProductDetailSearchListGet, which takes only the request. Several methods spell
 * out lower-case BeltaRel.request and BeltaRel.response namespaces, apart from the imported Ware
 * and Sku ones, so their types come from there.
 */
using BeltaRel.Response.Ware;
using BeltaRel.Request.Ware;
using BeltaRel.Response.Sku;
using BeltaRel.Request.Sku;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// WareProductDetailSearchListGet works on BeltaRel Price request and response types, not Ware
    /// ones, whatever its name suggests. Five calls read ware lists with overlapping scope:
    /// WareList, WareListSearch, WareDelistingGet, WareListingGet and WareReadSearch4Valid.
    /// WareList can return the same ware once per delisting, so callers that count or merge its
    /// results should dedupe by ware id. The detail image calls WarePropimgAdd, WarePropimgUpdate
    /// and WarePropimgDelete each take their own request type. WarePropimgsGet and
    /// WarePropimgsSearch read those images back.
    /// </summary>
    public interface IAPIJdItem//商品
    {
        /// <summary>
        /// 根据商品sku查询商品零售价，京东价，存价
        /// </summary>
        BeltaRel.Response.Price.WarePriceGetResponse WareProductDetailSearchListGet(BeltaRel.Request.Price.WarePriceGetRequest request);

        /// <summary>
        /// 以增量的方式添加单个商品（带货号）
        /// </summary>
        WareAddResponse WareAdd(WareAddRequest request, int shopId);

        /// <summary>
        /// 编辑修改京东系统中已上架的商品（带货号）
        /// </summary>
        WareUpdateResponse WareUpdate(WareUpdateRequest request, int shopId);

        /// <summary>
        /// 删除商品（将商品移动至回收站）
        /// </summary>
        WareDeleteResponse WareDelete(WareDeleteRequest request, int shopId);

        /// <summary>
        /// 根据ID查询商品信息(签名sign中的N值必须至少一个大于0，否则会导致签名校验异常)
        /// </summary>
        WareGetResponse WareGet(WareGetRequest request, int shopId);

        /// <summary>
        /// 商品上架(发布商品上架，到消费者侧可搜索到商品)
        /// </summary>
        WareUpdateListingResponse WareUpdateListing(WareUpdateListingRequest request, int shopId);

        /// <summary>
        /// 商品下架(解除商品发布，商品到消费者侧不可搜索到，不影响当前的订单、退款单、晒单等)
        /// </summary>
        WareUpdateDelistingResponse WareUpdateDelisting(WareUpdateDelistingRequest request, int shopId);

        /// <summary>
        /// 商品查询接口，该接口支持批量查询，返回指定时间段内增加到客户账户的商品列表(多次下架的商品会出现多次)
        /// </summary>
        WareListResponse WareList(WareListRequest request, int shopId);

        /// <summary>
        /// 按照条件搜索商家自己的商品池信息(包括上下架的商品)
        /// </summary>
        WareListSearchResponse WareListSearch(WareListSearchRequest request, int shopId);

        /// <summary>
        /// 查询商家已下架商品池
        /// </summary>
        WareDelistingGetResponse WareDelistingGet(WareDelistingGetRequest request, int shopId);

        /// <summary>
        /// 查询商家已经上架商品池
        /// </summary>
        WareListingGetResponse WareListingGet(WareListingGetRequest request, int shopId);

        /// <summary>
        /// 查询商家创建有效的商品，该接口支持批量查询，返回指定时间段内增加到客户账户的商品列表(新建商品)
        /// </summary>
        WareReadSearchWare4ValidResponse WareReadSearch4Valid(WareReadSearchWare4ValidRequest request, int shopId);

        /// <summary>
        /// 商品主图获取
        /// </summary>
        WareProductimageGetResponse WareProductimageGet(WareProductimageGetRequest request, int shopId);

        /// <summary>
        /// 商品详情获取接口
        /// </summary>
        WarePropimgsGetResponse WarePropimgsGet(WarePropimgsGetRequest request, int shopId);

        /// <summary>
        /// 商品详情图片的添加
        /// </summary>
        WarePropimgAddResponse WarePropimgAdd(WarePropimgAddRequest request, int shopId);

        /// <summary>
        /// 商品详情图片的删除
        /// </summary>
        WarePropimgDeleteResponse WarePropimgDelete(WarePropimgDeleteRequest request, int shopId);

        /// <summary>
        /// 商品详情图片的修改
        /// </summary>
        WarePropimgUpdateResponse WarePropimgUpdate(WarePropimgUpdateRequest request, int shopId);

        /// <summary>
        /// 商品图文详情更新
        /// </summary>
        BeltaRel.response.ware.ImageWriteUpdateResponse ImageWriteUpdate(BeltaRel.request.ware.ImageWriteUpdateRequest request, int shopId);

        /// <summary>
        /// 关键属性搜索 根据属性ID查询属性值
        /// </summary>
        WarePropimgsSearchResponse WarePropimgsSearch(WarePropimgsSearchRequest request, int shopId);

        /// <summary>
        /// 根据skuId查询标品信息
        /// </summary>
        BeltaRel.response.sku.SkuReadFindSkuByIdResponse SkuReadFindSkuByIdGet(BeltaRel.request.sku.SkuReadFindSkuByIdRequest request, int shopId);

        /// <summary>
        /// 获取商品的SKU列表，描述和规格参数可选字段
        /// </summary>
        SkuReadSearchSkuListResponse GetWareSkuList(SkuReadSearchSkuListRequest request, int shopId);
    }
}
