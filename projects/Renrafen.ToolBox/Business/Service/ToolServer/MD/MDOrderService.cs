/*
 * Thin order-API wrappers for another platform client (TaltaRen): each method asks
 * DefaultMDClientExtendFactory for the shop's client and returns whatever ExecuteWithRetryTime
 * gives back. Unlike the KS service, there is no token check, refresh, editor prompt or logging
 * here, so error results reach the caller unchanged and any retry behavior lives entirely inside
 * the client.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.MD;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.MDTool;
using Renrafen.ToolBox.IDao;
using Renrafen.CommonUtil;
using System.Data.SqlClient;
using TaltaRen.Response.Order;
using TaltaRen;
using TaltaRen.Request.Order;

namespace Renrafen.ToolBox.Business.Service.ToolServer.MD
{
    /// <summary>
    /// Keeps no state; each call builds or fetches its client from the factory by shop id, so calls
    /// for different shops are independent.
    /// </summary>
    class MDOrderService : IMDOrderService, IServiceBase
    {
        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderDeliverResponse OrderDeliver(TaltaRen.Request.Order.OrderDeliverRequest request, int shopId)
        {
            // The same two steps repeat in every method below; a change to how clients are
            // obtained or errors are handled has to be made in each of them.
            DefaultMDClientExtend client = DefaultMDClientExtendFactory.GetMDClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }


        /// <summary>
        /// 获取单个订单信息（含商品列表）
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderDetailGetResponse OrderDetailGet(TaltaRen.Request.Order.OrderDetailGetRequest request, int shopId)
        {
            DefaultMDClientExtend client = DefaultMDClientExtendFactory.GetMDClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }


        /// <summary>
        /// 订单列表（简略信息的查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderListGetResponse OrderListGet(TaltaRen.Request.Order.OrderListGetRequest request, int shopId)
        {
            DefaultMDClientExtend client = DefaultMDClientExtendFactory.GetMDClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }


        /// <summary>
        /// 订单编辑商家备注
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderMemoUpdateResponse OrderMemoUpdate(TaltaRen.Request.Order.OrderMemoUpdateRequest request, int shopId)
        {
            DefaultMDClientExtend client = DefaultMDClientExtendFactory.GetMDClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }


        /// <summary>
        /// 订单分页查询（建议使用）
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderFullInfoGetPagingResponse OrderFullInfoGet(TaltaRen.Request.Order.OrderFullInfoGetPagingRequest request, int shopId)
        {
            DefaultMDClientExtend client = DefaultMDClientExtendFactory.GetMDClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }


        /// <summary>
        /// 时间段查询订单
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderFullInfoGetHighlyResponse OrderFullInfoGetHighly(TaltaRen.Request.Order.OrderFullInfoGetHighlyRequest request, int shopId)
        {
            DefaultMDClientExtend client = DefaultMDClientExtendFactory.GetMDClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }


        /// <summary>
        /// 订单商品列表查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderSpuGetResponse OrderSpuGet(TaltaRen.Request.Order.OrderSpuGetRequest request, int shopId)
        {
            DefaultMDClientExtend client = DefaultMDClientExtendFactory.GetMDClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }
       
    }
}
