using CaldeRel.Request;
using CaldeRel.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.JP
{
    /// <summary>
    /// Public contract covering orders, after-sales, goods, stock and a unid lookup, each per shop.
    /// Stock can be read with GoodsInventory and written with GoodsInventoryUpdate, so callers that
    /// update stock do it through this contract.
    /// </summary>
    public interface IJPOrderService : IServiceBase
    {
        /// <summary>
        /// 发货
        /// </summary>
        /// <returns></returns>
        OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, int shopId);

        /// <summary>
        /// 订单列表
        /// </summary>
        /// <returns></returns>
        OrderListGetResponse OrderListGet(OrderListGetRequest request, int shopId);

        /// <summary>
        /// 订单详情
        /// </summary>
        /// <returns></returns>
        OrderDetailGetResponse OrderDetailGet(OrderDetailGetRequest request, int shopId);

        /// <summary>
        /// 售后详情
        /// </summary>
        /// <returns></returns>
        AfterSaleDetailGetResponse AfterSaleDetailGet(AfterSaleDetailGetRequest request, int shopId);

        /// <summary>
        /// 售后列表
        /// </summary>
        /// <returns></returns>
        AfterSaleListGetResponse AfterSaleListGet(AfterSaleListGetRequest request, int shopId);
        /// <summary>
        /// 获取商品和sku信息
        /// </summary>
        /// <returns></returns>
        GoodsAndSkuInfoResponse GoodsAndSkuInfo(GoodsAndSkuInfoRequest request, int shopId);

        /// <summary>
        /// 获取商品库存信息
        /// </summary>
        /// <returns></returns>
        GoodsInventoryResponse GoodsInventory(GoodsInventoryRequest request, int shopId);

        /// <summary>
        /// 更新商品库存
        /// </summary>
        /// <returns></returns>
        GoodsInventoryUpdateResponse GoodsInventoryUpdate(GoodsInventoryUpdateRequest request, int shopId);

        /// <summary>
        /// 商品列表
        /// </summary>
        /// <returns></returns>
        GoodsListGetResponse GoodsListGet(GoodsListGetRequest request, int shopId);

        /// <summary>
        /// unid
        /// </summary>
        /// <returns></returns>
        UnidGetResponse UnidGet(UnidGetRequest request, int shopId);

    }
}
