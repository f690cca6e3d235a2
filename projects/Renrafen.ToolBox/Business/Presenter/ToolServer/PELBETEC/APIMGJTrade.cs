/*
 * Each of the five methods sends its NORDANEX request and shop id to IAPIMGJTradeService under the
 * same name and returns the result unaltered. The service reference set in the constructor is the
 * only state, so the methods carry no ordering requirement and pass service exceptions straight
 * through.
 */
using NORDANEX.Request.Order;
using NORDANEX.Response.Order;
using Renrafen.ToolBox.Business.IService.ToolServer.PELBETEC;
using Renrafen.ToolBox.Tool.SysAPI;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.PELBETEC
{
    /// <summary>
    /// Shares its method set with the MLS adapter but binds to the NORDANEX types and its own
    /// service.
    /// </summary>
    class APIMGJTrade : IAPIMGJTrade
    {
        private IAPIMGJTradeService _service = null;

        /// <summary>
        /// Stores the service without a null check, so a null reference fails on the first call
        /// instead.
        /// </summary>
        public APIMGJTrade(IAPIMGJTradeService service)
        {
            this._service = service;
        }

        public OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, int shopId)
        {
            return _service.OrderDeliver(request, shopId);
        }
        public OrderDetailGetResponse GetOrderDetail(OrderDetailGetRequest request, int shopId)
        {
            return _service.GetOrderDetail(request, shopId);
        }
        public OrderListGetResponse GetOrderList(OrderListGetRequest request, int shopId)
        {
            return _service.GetOrderList(request, shopId);
        }
        public ItemGetResponse GetItem(ItemGetRequest request, int shopId)
        {
            return this._service.GetItem(request, shopId);
        }
        public ShopGetResponse GetShop(ShopGetRequest request, int shopId)
        {
            return this._service.GetShop(request, shopId);
        }
    }
}
