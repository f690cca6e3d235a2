/*
 * Implements IAPIJGOrder by forwarding SendGood and OrderGet to the IAPIJGOrderService supplied at
 * construction. The request types come from ZALLEFEN, and the arguments and the response pass
 * through unchanged.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Entity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business.IService.ToolServer.JG;
using Renrafen.CommonUtil;
using ZALLEFEN.Response;
using ZALLEFEN.request;


namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    internal class APIJGOrder : Tool.SysAPI.IAPIJGOrder
    {
        IAPIJGOrderService _service = null;
        public APIJGOrder(IAPIJGOrderService service)
        {
            _service = service;
        }

        #region IAPIJGOrder 成员

        /// <summary>
        /// Adds no validation. The service alone decides the outcome, and its exceptions propagate
        /// to the caller.
        /// </summary>
        public OrderSendResponse SendGood(OrderSendRequest request, int shopId)
        {
            return _service.SendGood(request,shopId);
        }

        public OrderListResponse OrderGet(OrderListRequest request, int shopId)
        {
            return _service.OrderGet(request, shopId);
        }

        #endregion
    }
}
