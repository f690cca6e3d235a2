using BeiKeSDK.request;
using BeiKeSDK.response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.BeiKe
{
    /// <summary>
    /// 贝壳订单服务接口
    /// </summary>
    interface IAPIBeiKeOrderService : IServiceBase
    {
        ///<summary>
        /// 查询订单
        ///</summary>
        OrdersGetResponse OrdersGet(OrdersGetRequest request, int shopId);

        ///<summary>
        /// 订单详情
        ///</summary>
        OrderGetResponse OrderGet(OrderGetRequest request, int shopId);

        ///<summary>
        /// 订单发货
        ///</summary>
        OrderLogisticsShipResponse OrderLogisticsShip(OrderLogisticsShipRequest request, int shopId);

        ///<summary>
        /// 订单物流信息查询
        ///</summary>
        LogisticsCompanyGetResponse LogisticsCompanyGet(LogisticsCompanyGetRequest request, int shopId);
    }
}
