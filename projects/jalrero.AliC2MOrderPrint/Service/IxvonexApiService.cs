// IxvonexApiService: the ship (发货) of one C2M order on 1688 that BatchSendItemService (the whole order) and BatchSendSubItemServer (a split part)
// call (DealItem); no part holds this tool's, written from those callers and the C2M offline send (ixvonex.ascp.delivery.offline), as the 1688
// tool's copy of this class sends through the 1688 offline send.
using System;
using System.Collections.Generic;
using System.Linq;
using DalreTro.Request;
using DalreTro.Response;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.Service
{
    public class IxvonexApiService
    {
        private readonly IOrderListService _orderListService;
        private readonly IBatchSendSubItemDao _subItemDao;

        public IxvonexApiService(IOrderListService orderListService, IBatchSendSubItemDao subItemDao)
        {
            _orderListService = orderListService;
            _subItemDao = subItemDao;
        }

        /// <summary>
        /// 线下发货：订单的子订单随物流公司（平台的物流公司代码）和运单号发出；isSubItem 为 true 时是拆单发货，发出该行的子订单（Buyercustom2）。
        /// 成功返回空串，否则为错误信息
        /// </summary>
        public string DealItem(Sys_shop shop, Bill_order order, bool isSubItem)
        {
            IList<Bill_orderProduct> products = isSubItem ? _subItemDao.GetOrderProduct(order.Ordercode) : _orderListService.GetOrderProductListByOrderCode(order.Ordercode);
            // 拆单发货: each row of the split-ship view carries its sub-orders in Buyercustom2 (comma-separated); only they go with this waybill.
            if (isSubItem && !string.IsNullOrEmpty(order.Buyercustom2))
            {
                List<string> subOrders = new List<string>(order.Buyercustom2.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                products = products.Where(p => subOrders.Contains(p.ChildOrderCode)).ToList();
            }
            List<Dictionary<string, string>> entries = new List<Dictionary<string, string>>();
            foreach (Bill_orderProduct product in products)
            {
                entries.Add(new Dictionary<string, string> { { "sourceEntryId", product.ChildOrderCode }, { "amount", DataConvert.ToString(product.Nums) } });
            }
            Sys_sysShipCompany company = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
            ixvonexAscpDeliveryOfflineRequest request = new ixvonexAscpDeliveryOfflineRequest();
            request.sourceId = order.Ordercode;
            request.cpCode = company == null ? string.Empty : company.Value;
            request.mailNo = order.Logisticsno;
            request.sendGoodEntries = JsonConvert.SerializeObject(entries);
            ixvonexAscpDeliveryOfflineResponse response = ToolServer.C2M.Order.AscpDeliveryOffline(request, shop.Id);
            if (response == null)
            {
                return "订单：" + order.Ordercode + "发货失败";
            }
            if (response.IsError)
            {
                return "订单：" + order.Ordercode + "发货失败，" + (response.Status == null ? response.Body : response.Status.Message);
            }
            if (response.Responses != null && response.Responses.Count > 0 && response.Responses[0].Result != null)
            {
                AscpDeliveryOfflineResult result = response.Responses[0].Result;
                return DataConvert.ToBoolean(result.Success) ? string.Empty : "订单：" + order.Ordercode + "发货失败，" + result.ErrorMessage;
            }
            return "订单：" + order.Ordercode + "发货失败";
        }
    }
}
