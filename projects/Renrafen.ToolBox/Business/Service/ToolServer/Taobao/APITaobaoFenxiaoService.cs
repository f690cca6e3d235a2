using Top.Api;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Service.ToolServer.Taobao;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Taobao
{
    /// <summary>
    /// Unlike the SelveFen service, these methods look for no token error text and make no second
    /// client; any retrying is whatever ExecuteWithRetry does inside the client for the shop.
    /// </summary>
    class APITaobaoFenxiaoService : Renrafen.ToolBox.Business.IService.ToolServer.Taobao.IAPITaobaoFenxiaoService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// 获取采购单
        /// </summary>
        /// <param name="request">采购单接口请求参数</param>
        /// <param name="shopId">子店ID</param>
        /// <returns>采购单响应实体</returns>
        public FenxiaoOrdersGetResponse GetFenxiaoOrders(FenxiaoOrdersGetRequest request, int shopId)
        {
            // The response is returned directly, so the caller must check it for an error state;
            // nothing here inspects it.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 根据宝贝商家外部编码获取宝贝列表信息
        /// </summary>
        /// <param name="request">宝贝列表接口请求参数</param>
        /// <param name="shopId">子店ID</param>
        /// <returns>宝贝列表响应实体</returns>
        public ScitemOutercodeGetResponse GetScitemOutercode(ScitemOutercodeGetRequest request, int shopId)
        {
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 采购单确认付款
        /// </summary>
        /// <param name="request">采购单确认付款接口请求参数</param>
        /// <param name="shopId">子店ID</param>
        /// <returns>采购单付款结果响应实体</returns>
        public FenxiaoOrderConfirmPaidResponse ConfirmPaidFenxiaoOrder(FenxiaoOrderConfirmPaidRequest request, int shopId)
        {
            // Confirming payment changes purchase order state. It goes through the same
            // ExecuteWithRetry path as the reads, with no extra handling here.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 采购单备注接口
        /// </summary>
        /// <param name="request">采购单备注接口请求参数</param>
        /// <param name="shopId">子店ID</param>
        /// <returns>采购单备注结果响应实体</returns>
        public FenxiaoOrderRemarkUpdateResponse UpdateFenxiaoOrderRemark(FenxiaoOrderRemarkUpdateRequest request, int shopId)
        {
            // Updating a remark also changes order data and uses the same ExecuteWithRetry path as
            // the read methods.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 获取供应商的类目
        /// </summary>
        /// <param name="request">类目接口请求参数</param>
        /// <param name="shopId">子店ID</param>
        /// <returns>供应商类目响应实体</returns>
        public FenxiaoProductcatsGetResponse GetFenxiaoProductcats(FenxiaoProductcatsGetRequest request, int shopId)
        {
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 获取供应商商品信息
        /// </summary>
        /// <param name="request">商品接口请求参数</param>
        /// <param name="shopId">子店ID</param>
        /// <returns>供应商商品响应实体</returns>
        public FenxiaoProductsGetResponse GetFenxiaoProducts(FenxiaoProductsGetRequest request, int shopId)
        {
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 获取供销平台分销商询单下单
        /// </summary>
        /// <param name="request">分销商询单下单请求参数</param>
        /// <param name="shopId">子店ID</param>
        /// <returns>询单下单获取结果响应实体</returns>
        public FenxiaoDealerRequisitionorderGetResponse GetDealerRequisitionorder(FenxiaoDealerRequisitionorderGetRequest request, int shopId)
        {
            // Each call gets its own client for shopId, so requests for different shops never
            // share one client here.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 分销商询单订单查询
        /// </summary>
        /// <param name="request">分销商询单订单查询请求参数</param>
        /// <param name="shopId">子店ID</param>
        /// <returns>询单订单查询结果响应实体</returns>
        public FenxiaoDealerRequisitionorderQueryResponse QueryDealerRequisitionorder(FenxiaoDealerRequisitionorderQueryRequest request, int shopId)
        {
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 获取当前分销商登录账户的信息
        /// </summary>
        /// <param name="request">登录账户信息请求参数</param>
        /// <param name="shopId">子店ID</param>
        /// <returns>登录账户信息响应实体</returns>
        public FenxiaoLoginUserGetResponse FenxiaoLoginUserGet(FenxiaoLoginUserGetRequest request, int shopId)
        {
            // Login account info is fetched per shop like every other call; shopId picks which
            // shop's client runs the request.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }
    }
}
