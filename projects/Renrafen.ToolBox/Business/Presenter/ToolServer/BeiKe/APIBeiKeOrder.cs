/*
 * Presents the IAPIBeiKeOrderService order, shipping and carrier-list calls through the internal
 * IAPIBeiKeOrder interface. Each of the four methods passes its request and shopId straight to the
 * service held in _service and returns the response it gets, with no checks, caching or error
 * handling in between.
 */
using Renrafen.ToolBox.Business.BLL.ToolServer.BeiKe;
using Renrafen.ToolBox.Business.IService.Authentication;
using Renrafen.ToolBox.Business.IService.ToolServer.BeiKe;
using Renrafen.ToolBox.Tool.SysAPI;
using BeiKeSDK.request;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.BeiKe
{
    class APIBeiKeOrder : IAPIBeiKeOrder
    {
        /// <summary>
        /// Assigned only in the constructor. A null service there makes every method throw
        /// NullReferenceException.
        /// </summary>
        IAPIBeiKeOrderService _service = null;
        public APIBeiKeOrder(IAPIBeiKeOrderService service)
        {
            this._service = service;
        }

        /// <summary>
        /// 获取订阅的订单信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BeiKeSDK.response.OrdersGetResponse OrdersGet(BeiKeSDK.request.OrdersGetRequest request, int shopId)
        {
            return _service.OrdersGet(request,shopId);
        }

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BeiKeSDK.response.OrderGetResponse OrderGet(BeiKeSDK.request.OrderGetRequest request, int shopId)
        {
            return _service.OrderGet(request, shopId);
        }

        /// <summary>
        /// 订单物流信息更新接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BeiKeSDK.response.OrderLogisticsShipResponse OrderLogisticsShip(BeiKeSDK.request.OrderLogisticsShipRequest request, int shopId)
        {
            // The shipping result comes back exactly as the service returns it, so the caller must
            // inspect the response for failure. This method adds no retry.
            return _service.OrderLogisticsShip(request, shopId);
        }
      
        /// <summary>
        /// 贝客贝物流公司信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BeiKeSDK.response.LogisticsCompanyGetResponse LogisticsCompanyGet(BeiKeSDK.request.LogisticsCompanyGetRequest request, int shopId)
        {
            return _service.LogisticsCompanyGet(request, shopId);
        }
    }
}
