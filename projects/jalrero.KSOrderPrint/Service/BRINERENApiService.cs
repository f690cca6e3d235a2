/*
 * Marks an order as shipped on the sales platform. It turns the order's logistics company into an
 * express code, fills a goods-deliver request with the order code, that code and the tracking
 * number, and sends it under the shop's id. The outcome comes back as a string: empty means
 * success, and any other text is the error message for the caller.
 */
using Renrafen.CommonUtil;
using jalrero.KSOrderPrint.IService;
using KSSDK;
using KSSDK.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.KSOrderPrint.Service
{
   public class BRINERENApiService
    {
       
       private IOrderListService _orderListService;
       public BRINERENApiService(IOrderListService orderListService)
       {
           this._orderListService = orderListService;
       }

       /// <summary>
       /// Public entry point. Callers should treat an empty return as success and anything else as
       /// the failure text to show.
       /// </summary>
       public string DealItem(Renrafen.ToolBox.DbEntity.Sys_shop shop
           ,jalrero.KSOrderPrint.DbEntity.Bill_order order)
        {
            return Send(shop, order);
        }

        private string Send(Renrafen.ToolBox.DbEntity.Sys_shop shop,jalrero.KSOrderPrint.DbEntity.Bill_order order)
        {
            KSSDK.Request.OpenSellerOrderGoodsDeliverRequest req = new KSSDK.Request.OpenSellerOrderGoodsDeliverRequest();
            KSSDK.Response.OpenSellerOrderGoodsDeliverResponse response = null;

            // The mapping for the current system id is tried first. Only when it returns null does
            // the code load the company record and derive a code from its name, so expressCode
            // stays empty when both lookups find nothing.
            Renrafen.ToolBox.DbEntity.Sys_sysShipCompany sc = Renrafen.ToolBox.Tool.ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid
                , jalrero.KSOrderPrint.Common.SysHelper.CurrSysId);
            string expressCode = string.Empty;
            string expressName = string.Empty;
            if (sc == null)
            {
                Renrafen.ToolBox.DbEntity.Sys_shipCompany tem = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetShipCompanyById(order.Logisticscompanyid);
                if (tem != null)
                {
                    expressCode = KSClient.GetExpressCode(tem.Name);
                }
            }
            else
            {
                expressCode = sc.Value;
                expressName = sc.Name;
            }
            req.orderId = order.Ordercode;
            req.expressCode = expressCode;
            req.expressNo = order.Logisticsno;

            response = Renrafen.ToolBox.Tool.ToolServer.KS.Order.OpenSellerOrderGoodsDeliver(req, shop.Id);
            if (response != null)
            {
                // A result of 1 is the only success value. Any other result returns the platform's
                // error_msg, and a null response returns a fixed failure message.
                if (response.result == 1)
                {
                    return "";
                }
                else
                {
                    return response.error_msg;
                }
            }
            else
            {
               return "发货请求失败";
            }
        }
    }
}
