/*
 * Sends a delivery notice for one order to the CCJ order API and turns the reply into an error
 * text, with an empty string meaning success. DealItem only forwards to Send. Send first works out
 * the express company code, then fills the request with the tracking number and order code, and
 * finally reads the response code.
 */
using jalrero.CCJOrderPrint.IService;
using System.Windows.Forms;
using static Renrafen.ToolBox.Tool.ToolServer; using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Pop;
using jalrero.CCJOrderPrint.Common;

namespace jalrero.CCJOrderPrint.Service
{
    public class CCJApiService
    {
        private IOrderListService _orderListService;

        public CCJApiService(IOrderListService orderListService)
        {
            this._orderListService = orderListService;
        }

        public string DealItem(Sys_shop shop, DbEntity.Bill_order order)
        {
            return Send(shop, order);
        }

        private string Send(Sys_shop shop, DbEntity.Bill_order order)
        {
            CCJ.Api.Request.OrderDeliveryRequest request = new CCJ.Api.Request.OrderDeliveryRequest();
            CCJ.Api.Response.OrderDeliveryResponse response = null;

            // The company mapping is looked up for the current system id (SysHelper.CurrSysId),
            // not for the shop's own system id.
            Sys_sysShipCompany sysShip = BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, SysHelper.CurrSysId);
            string comCode = string.Empty;
            string comName = string.Empty;
            if (sysShip == null)
            {
                Sys_shipCompany ship = BaseData.GetShipCompanyById(order.Logisticscompanyid);
                if (ship != null)
                {
                    comName = ship.Name;
                    comCode = ship.Name;
                }
            }
            else
            {
                comCode = sysShip.Value;
                comName = sysShip.Name;
            }

            request.ExpressNo = order.Logisticsno;
            request.ExpressCompanyCode = comCode;
            request.OrderCode = order.Ordercode;

            response = ToolServer.CCJ.Order.OrderDeliver(request, shop.Id);

            // A non-null response with Code "0" is a success. A null response, or any other code,
            // returns the API message, or a fixed failure text when that message is empty.
            if (response != null)
            {
                if (response.Code != "0")
                {
                    if (string.IsNullOrEmpty(response.message))
                    {
                        return "发货请求失败";
                    }
                    else
                    {
                        return response.message;
                    }
                }
            }
            else
            {
                return "发货请求失败";
            }
            // Callers treat an empty string as success.
            return string.Empty;
        }
    }
}
