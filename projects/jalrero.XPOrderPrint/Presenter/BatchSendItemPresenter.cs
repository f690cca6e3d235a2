// BatchSendItemPresenter: 发货 of the order list (no part of this tool holds it, nor its BatchSendItemService), after the Pinduoduo tool's
// presenter and service of the same name (parts 202, 146) with what this job needs: each chosen order sent through the tool's ship service
// PDDApiService (part 204) for its shop, marked sent by OrderListService when that answers no error, and the count and errors told back.
using System.Collections.Generic;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IPresenter;
using jalrero.XPOrderPrint.IService;
using jalrero.XPOrderPrint.Service;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.XPOrderPrint.Presenter
{
    public class BatchSendItemPresenter : IBatchSendItemPresenter
    {
        private readonly IOrderListService _orderListService;

        public BatchSendItemPresenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        /// <summary>
        /// 发货：空消息为发货成功（订单改为已发货），否则记下失败原因
        /// </summary>
        public string SendItem(IList<Bill_order> orders)
        {
            int success = 0;
            string errors = string.Empty;
            foreach (Bill_order order in orders)
            {
                Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                string message = new PDDApiService(_orderListService).DealItem(shop, order);
                if (string.IsNullOrEmpty(message))
                {
                    _orderListService.SetSent(order);
                    success++;
                }
                else
                {
                    errors += "订单" + order.Ordercode + "：" + message + "\r\n";
                }
            }
            return "发货成功" + success + "个，失败" + (orders.Count - success) + "个\r\n" + errors;
        }

        public void Dispose()
        {
        }
    }
}
