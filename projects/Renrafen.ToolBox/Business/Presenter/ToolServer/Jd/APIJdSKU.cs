/*
 * Creates, updates, deletes and reads a shop's SKUs, updates their stock and price, and looks them
 * up by custom fields or by ware ids. Each method forwards its request and the shop id unchanged
 * to one injected SKU service and returns what the service returns, keeping no state beyond that
 * reference.
 */
using Renrafen.ToolBox.IService.ToolServer.Jd;
using Renrafen.ToolBox.Tool;
using BeltaRel.Request.Ware;
using BeltaRel.Response.Ware;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Jd
{
    /// <summary>
    /// Internal by default because no access modifier is given, and used through IAPIJdSKU.
    /// </summary>
    class APIJdSKU : IAPIJdSKU
    {
        private IAPIJdSKUService _aPIJdSkuService = null;
        /// <summary>
        /// The service is stored as given, so a null argument fails only on the first forwarded
        /// call.
        /// </summary>
        public APIJdSKU(IAPIJdSKUService aPIJdSkuService) {
            this._aPIJdSkuService = aPIJdSkuService;
        }

        #region SKU服务
        /// <summary>
        /// jingdong.ware.sku.add
        /// SKU创建
        /// 
        /// SKU创建接口
        /// </summary>

        public WareSkuAddResponse SkuAdd(WareSkuAddRequest request, int shopId)
        {
            // The method names drop the Ware prefix of their request and response types, but each
            // one forwards to the service method with its own name.
            return _aPIJdSkuService.SkuAdd(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.sku.update
        /// SKU更新
        /// 
        /// SKU更新接口
        /// </summary>

        public WareSkuUpdateResponse SkuUpdate(WareSkuUpdateRequest request, int shopId)
        {
            return _aPIJdSkuService.SkuUpdate(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.sku.delete
        /// SKU删除
        /// 
        /// SKU删除接口
        /// </summary>

        public WareSkuDeleteResponse SkuDelete(WareSkuDeleteRequest request, int shopId)
        {
            return _aPIJdSkuService.SkuDelete(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.sku.get
        /// 单个SKU详情查询
        /// 
        /// SKU详情查询接口
        /// </summary>

        public WareSkuGetResponse SkuGet(WareSkuGetRequest request, int shopId)
        {
            return _aPIJdSkuService.SkuGet(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.skustock.update
        /// SKU库存更新
        /// 
        /// SKU库存更新
        /// </summary>

        public WareSkuStockUpdateResponse SkuStockUpdate(WareSkuStockUpdateRequest request, int shopId)
        {
            // Stock and price updates are separate calls, and neither reads the SKU's current
            // values in this class before forwarding.
            return _aPIJdSkuService.SkuStockUpdate(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.sku.price.update
        /// SKU价格更新
        /// 
        /// SKU价格更新接口
        /// </summary>

        public WareSkuPriceUpdateResponse SkuPriceUpdate(WareSkuPriceUpdateRequest request, int shopId)
        {
            return _aPIJdSkuService.SkuPriceUpdate(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.read.SkuCustom.get
        /// SKU自定义信息查询接口
        /// 成功说明：商家编码、货号和UPC重复的商品，返回首要商品下的sku
        /// </summary>

        public SkuCustomGetResponse SkuCustomGet(SkuCustomGetRequest request, int shopId)
        {
            // SkuCustomGet and SkusGet are distinct service calls with different request types,
            // and the caller picks one according to whether it has custom codes or ware ids.
            return _aPIJdSkuService.SkuCustomGet(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.sku.custom.get
        /// 根据WareId集合查询SKU列表
        /// 
        /// 根据商品编号查询京东sku列表
        /// </summary>

        public WareSkusGetResponse SkusGet(WareSkusGetRequest request, int shopId)
        {
            return _aPIJdSkuService.SkusGet(request, shopId);
        }
        #endregion
    }
}
