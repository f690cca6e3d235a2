using Renrafen.ToolBox.Model;
namespace Renrafen.ToolBox.Business.IService.ToolServer.SelveFen
{
    /// <summary>
    /// Weidian order and product calls, taking SDK request objects in the PelleVio namespace.
    /// </summary>
    internal interface IAPIVDianOrderService : Common.IServiceBase
    {
        #region 订单发货

        /// <summary>
        /// 订单发货接口 order.deliver
        /// 主要实现订单详情里的订单发货功能，使用此接口可以替代订单状态变更接口。
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        PelleVio.Response.Order.VOrderDeliverResponse DeliverOrder(PelleVio.Request.Order.VOrderDeliverRequest request, int shopId);

        #endregion

        #region 订单修改运单号

        /// <summary>
        /// 订单运单号修改接口 order.express.modify
        /// 主要实现订单详情里的物流单号的修改功能，使用此接口可以替代订单状态变更接口。
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        PelleVio.Response.Order.VOrderExpressModifyResponse ModifyOrderExpress(PelleVio.Request.Order.VOrderExpressModifyRequest request, int shopId);

        #endregion

        #region 订单详情

        /// <summary>
        /// 订单详情 order.get
        /// 主要实现订单详情功能
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        PelleVio.Response.Order.VOrderGetResponse GetOrderDetail(PelleVio.Request.Order.VOrderGetRequest request, int shopId);

        #endregion

        #region 订单列表查询(时间)

        /// <summary>
        /// 订单列表
        /// 主要实现订单列表的功能
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        PelleVio.Response.Order.VorderList1Response GetOrderList(PelleVio.Request.Order.VOrderList1Request request, int shopId); 

        #endregion

        #region 订单价格修改接口

        /// <summary>
        /// 订单价格修改接口 order.price.modify
        /// 主要实现订单价格修改的功能
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        PelleVio.Response.Order.VOrderPriceModifyResponse ModifyOrderPrice(PelleVio.Request.Order.VOrderPriceModifyRequest request, int shopId); 

        #endregion

        #region 订单退款

        /// <summary>
        /// 订单退款
        /// 订单退款 order.refund
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        PelleVio.Response.Order.VOrderRefundResponse RefundOrder(PelleVio.Request.Order.VOrderRefundRequest request, int shopId);

        #endregion

        #region 获取所有商品sku(合并vdian.item.get接口用于查询商品明细）

        /// <summary>
        /// 获取所有商品sku(合并vdian.item.get接口用于查询商品明细）
        /// selvefen.product.item.get 调用说明：请勿频繁调用;如果需要循环,循环时请注意暂停,一般以秒为单位进行调用,调用次数超出一定阈值将受到限制
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        PelleVio.Response.Product.VGetProductItemResponse VGetProductItem(PelleVio.Request.Product.VGetProductItemRequest request, int shopId);

        #endregion
    }
}
