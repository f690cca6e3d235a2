/*
 * Exposes a shop's product (ware) operations: create, update, delete, fetch, listing and
 * delisting, list queries, carousel and white-background images, image-space writes and SKU
 * lookups. Each method hands its request and the shop id to one injected item service and returns
 * that service's response as it is. There is no state beyond the service reference, no required
 * call order and no added checks or error handling. The service interface comes from
 * Renrafen.ToolBox.IService, not the Business.IService namespace the category and alpha presenters
 * use, and the request and response types come from both capitalised and lower-case BeltaRel
 * namespaces.
 */
using Renrafen.ToolBox.IService.ToolServer.Jd;
using Renrafen.ToolBox.Tool;
using BeltaRel.Response.Ware;
using BeltaRel.Request.Ware;
using BeltaRel.response.ware;
using BeltaRel.request.ware;
using BeltaRel.response.sku;
using BeltaRel.request.sku;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Jd
{
    /// <summary>
    /// Internal because no access modifier is given, so other assemblies reach it only through
    /// IAPIJdItem.
    /// </summary>
    class APIJdItem : IAPIJdItem
    {
        /// <summary>
        /// Set once in the constructor, and every method below reads this field and nothing else.
        /// </summary>
        private IAPIJdItemService _aPIJdItemService = null;
        /// <summary>
        /// The service is stored without a null check, so a null argument shows up as a
        /// NullReferenceException at the first forwarded call rather than here.
        /// </summary>
        public APIJdItem(IAPIJdItemService aPIJdItemService) {
            this._aPIJdItemService = aPIJdItemService;
        }
        #region 商品服务
        /// <summary>
        /// jingdong.ware.add
        /// 商品创建
        /// 
        /// 商品创建接口
        /// </summary>

        public WareAddResponse WareAdd(WareAddRequest request, int shopId)
        {
            return _aPIJdItemService.WareAdd(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.update
        /// 商品更新
        /// 
        /// 商品更新接口
        /// </summary>

        public WareUpdateResponse WareUpdate(WareUpdateRequest request, int shopId)
        {
            return _aPIJdItemService.WareUpdate(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.delete
        /// 商品删除
        /// 
        /// 商品删除接口
        /// </summary>

        public WareDeleteResponse WareDelete(WareDeleteRequest request, int shopId)
        {
            return _aPIJdItemService.WareDelete(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.get
        /// 单个商品详情查询
        /// 
        /// 商品详情查询接口
        /// </summary>

        public WareGetResponse WareGet(WareGetRequest request, int shopId)
        {
            // The method adds no handling of results, so an error code inside the response, or an
            // exception from the service, reaches the caller exactly as the service produced it.
            return _aPIJdItemService.WareGet(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.updateListing
        /// 商品上架
        /// 
        /// 商品上架接口
        /// </summary>

        public WareUpdateListingResponse WareUpdateListing(WareUpdateListingRequest request, int shopId)
        {
            // Listing and delisting are two separate service calls with separate request types,
            // and neither method checks the ware's current state before forwarding.
            return _aPIJdItemService.WareUpdateListing(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.updateDelisting
        /// 商品下架
        /// 
        /// 商品下架
        /// </summary>

        public WareUpdateDelistingResponse WareUpdateDelisting(WareUpdateDelistingRequest request, int shopId)
        {
            return _aPIJdItemService.WareUpdateDelisting(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.list
        /// 查询待审核商品和审核失败驳回状态商品
        /// 
        /// 查询待审核商品和审核失败驳回状态商品
        /// </summary>

        public WareListResponse WareList(WareListRequest request, int shopId)
        {
            return _aPIJdItemService.WareList(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.list.search
        /// 查询商品基本信息列表
        /// 
        /// 查询商品基本信息列表，支持传入’商家编码‘、‘商品名称’、‘自定义信息’、‘商品状态’、‘商家类目’等条件来查询商品基本信息，并以列表的形式返回，最大数量不能超过100。
        /// </summary>

        public WareListSearchResponse WareListSearch(WareListSearchRequest request, int shopId)
        {
            // No size check happens in this method, and the request reaches the service exactly as
            // given.
            return _aPIJdItemService.WareListSearch(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.delisting.get
        /// 查询未操作下架列表
        /// 
        /// 查询未操作下架列表
        /// </summary>

        public WareDelistingGetResponse WareDelistingGet(WareDelistingGetRequest request, int shopId)
        {
            return _aPIJdItemService.WareDelistingGet(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.productimage.get
        /// 查询主商品轮播图
        /// 
        /// 查询主商品轮播图
        /// </summary>

        public WareProductimageGetResponse WareProductimageGet(WareProductimageGetRequest request, int shopId)
        {
            return _aPIJdItemService.WareProductimageGet(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.propimgs.get
        /// 查询白底图
        /// 
        /// 查询白底图
        /// </summary>

        public WarePropimgsGetResponse WarePropimgsGet(WarePropimgsGetRequest request, int shopId)
        {
            // WarePropimgsGet, WarePropimgsSearch and the three propimg write methods all use the
            // same item service reference, and there is no separate image service here.
            return _aPIJdItemService.WarePropimgsGet(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.propimgAdd
        /// 添加白底图
        /// 
        /// 添加白底图
        /// </summary>

        public WarePropimgAddResponse WarePropimgAdd(WarePropimgAddRequest request, int shopId)
        {
            return _aPIJdItemService.WarePropimgAdd(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.propimgDelete
        /// 删除白底图
        /// 
        /// 删除白底图
        /// </summary>

        public WarePropimgDeleteResponse WarePropimgDelete(WarePropimgDeleteRequest request, int shopId)
        {
            return _aPIJdItemService.WarePropimgDelete(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.propimgUpdate
        /// 白底图更新接口
        /// 
        /// 白底图更新接口
        /// </summary>

        public WarePropimgUpdateResponse WarePropimgUpdate(WarePropimgUpdateRequest request, int shopId)
        {
            return _aPIJdItemService.WarePropimgUpdate(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.propimgs.search
        /// 查询白底图
        /// 
        /// 支持图片批量导入，单次查询导入份数100份，每份导入SKU上限20000，返回新白底图ID
        /// 导入失败提示： 1、导入份数超出100份，提示报错 2、导入的SKU数超出2000，提示报错
        /// 3、导入后白底图SKU总量超出2000（包括已导入SKU），导入失败
        /// </summary>

        public WarePropimgsSearchResponse WarePropimgsSearch(WarePropimgsSearchRequest request, int shopId)
        {
            // No batch or SKU count is checked in this method, and the request and shop id reach
            // the service unchanged.
            return _aPIJdItemService.WarePropimgsSearch(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.listing.get
        /// 查询可售卖商品
        /// 
        /// 调用场景：<br />该方法用于查询可售卖商品<br />
        /// </summary>

        public WareListingGetResponse WareListingGet(WareListingGetRequest request, int shopId)
        {
            return _aPIJdItemService.WareListingGet(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.read.searchWare4Valid
        /// 查询商品及上下架状态
        /// 
        /// 查询商品的上下架状态，可用于状态的同步，商品上下柜状态。此接口取代原接口：jingdong.ware.getWareStatus
        /// </summary>

        public WareReadSearchWare4ValidResponse WareReadSearch4Valid(WareReadSearchWare4ValidRequest request, int shopId)
        {
            // The method name WareReadSearch4Valid differs from its request and response type
            // names (SearchWare4Valid), and it forwards to the service method with the same
            // shortened name.
            return _aPIJdItemService.WareReadSearch4Valid(request, shopId);
        }

        /// <summary>
        /// jingdong.price.getWareProductDetailSearchListGet
        /// 查询单个商品明细
        /// 
        /// 价格接入方需要查询单个商品的明细，此时需要查询
        /// </summary>

        public BeltaRel.Response.Price.WarePriceGetResponse WareProductDetailSearchListGet(BeltaRel.Request.Price.WarePriceGetRequest request)
        {
            // Unlike the other methods, this one takes no shop id and passes on only the request,
            // so this presenter adds no shop context to the service call.
            return _aPIJdItemService.WareProductDetailSearchListGet(request);
        }

        /// <summary>
        /// jd.ware.image.writeUpdate
        /// 图片空间图片写入接口
        /// 用于商家编辑商品详情描述，输入或外链图片
        /// </summary>

        public ImageWriteUpdateResponse ImageWriteUpdate(ImageWriteUpdateRequest request, int shopId)
        {
            // The image write goes through the item service, not the picture service that the
            // imgzone presenter uses.
            return _aPIJdItemService.ImageWriteUpdate(request, shopId);
        }

        /// <summary>
        /// jingdong.sku.read.findSkuById
        /// 查询商品SKU明细
        /// 
        /// 根据商品编号查询京东对sku信息。
        /// </summary>

        public SkuReadFindSkuByIdResponse SkuReadFindSkuByIdGet(SkuReadFindSkuByIdRequest request, int shopId)
        {
            // This SKU lookup goes through the item service rather than through the separate SKU
            // service.
            return _aPIJdItemService.SkuReadFindSkuByIdGet(request, shopId);
        }

        /// <summary>
        /// This uses the SKU list types from the capitalised BeltaRel namespace, which differ from the
        /// lower-case sku namespace used by SkuReadFindSkuByIdGet.
        /// </summary>
        public BeltaRel.Response.Sku.SkuReadSearchSkuListResponse GetWareSkuList(BeltaRel.Request.Sku.SkuReadSearchSkuListRequest request, int shopId)
        {
            return _aPIJdItemService.GetWareSkuList(request, shopId);
        }
        #endregion
    }
}
