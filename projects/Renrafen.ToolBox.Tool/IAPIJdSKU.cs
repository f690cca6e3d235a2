using BeltaRel.Response.Ware;
using BeltaRel.Request.Ware;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// JD SKU calls, scoped to a shop by shopId.
    /// </summary>
    public interface IAPIJdSKU//SKU
    {
        /// <summary>
        /// 以增量的方式添加商品SKU，调用此接口前，请先调用
        /// </summary>
        WareSkuAddResponse SkuAdd(WareSkuAddRequest request, int shopId);

        /// <summary>
        /// 编辑修改京东系统中已上架的商品SKU
        /// </summary>
        WareSkuUpdateResponse SkuUpdate(WareSkuUpdateRequest request, int shopId);

        /// <summary>
        /// 商品SKU删除
        /// </summary>
        WareSkuDeleteResponse SkuDelete(WareSkuDeleteRequest request, int shopId);

        /// <summary>
        /// 根据商品SKU ID查询商品单个sku信息（sku没有sku自定义名，默认为“默认”，字段customMap）
        /// </summary>
        WareSkuGetResponse SkuGet(WareSkuGetRequest request, int shopId);

        /// <summary>
        /// SKU库存更新 输出数据：更新sku库存成功，返回true，更新不成功，返回false
        /// </summary>
        WareSkuStockUpdateResponse SkuStockUpdate(WareSkuStockUpdateRequest request, int shopId);

        /// <summary>
        /// 编辑修改京东系统中已上架的商品SKU价格 sku的价格调整,支持销售价、京东价、划线京东价
        /// </summary>
        WareSkuPriceUpdateResponse SkuPriceUpdate(WareSkuPriceUpdateRequest request, int shopId);

        /// <summary>
        /// 根据商品SKU ID查询商品自定义信息,只有挂了自定义属性的sku才公开，字段customMap
        /// </summary>
        SkuCustomGetResponse SkuCustomGet(SkuCustomGetRequest request, int shopId);

        /// <summary>
        /// 根据商品ID获取商品的SKU列表
        /// </summary>
        WareSkusGetResponse SkusGet(WareSkusGetRequest request, int shopId);
    }
}
