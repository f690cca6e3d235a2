/*
 * Implements IAPIFCCOrder by forwarding SendGood and OrderGet straight to the IAPIFCCOrderService
 * given at construction. The request and shopId are passed through unchanged, and the service's
 * response is returned as is.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Entity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business.IService.ToolServer.FCC;
using Renrafen.CommonUtil;
using FCCSDK;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    internal class APIFCCOrder : Tool.SysAPI.IAPIFCCOrder
    {
        IAPIFCCOrderService _service = null;
        public APIFCCOrder(IAPIFCCOrderService service)
        {
            _service = service;
        }

        #region IAPIFCCOrder 成员

        /// <summary>
        /// Nothing is checked or changed here. Null arguments and any exception from the service go
        /// straight through.
        /// </summary>
        public SendGoodResponse SendGood(SendGoodRequest request, int shopId)
        {
            return _service.SendGood(request, shopId);
        }

        public OrderGetResponse OrderGet(OrderGetRequest request, int shopId)
        {
            return _service.OrderGet(request, shopId);
        }

        #endregion
    }
}
