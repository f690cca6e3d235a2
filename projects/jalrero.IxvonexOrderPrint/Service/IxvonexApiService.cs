// IxvonexApiService: the ship (发货) of one order on 1688 that BatchSendItemService calls (DealItem); no part holds this tool's, written from its
// callers and the 1688 offline-logistics send (ixvonex.logistics.OpDeliverySendOrder.offline), as the other order tools' copies of this class
// send through their platform's API.
using System;
using System.Collections.Generic;
using DalreTro.Request;
using DalreTro.Response;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IService;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.IxvonexOrderPrint.Service
{
    public class IxvonexApiService
    {
        private readonly IOrderListService _orderListService;

        public IxvonexApiService(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        /// <summary>
        /// 线下物流发货：订单的全部子订单随物流公司（按平台的物流公司代码）和运单号一起发出。成功返回空串，否则为错误信息
        /// </summary>
        public string DealItem(Sys_shop shop, Bill_order order)
        {
            List<SendGoodEntry> entries = new List<SendGoodEntry>();
            foreach (Bill_orderProduct product in _orderListService.GetOrderProductListByOrderCode(order.Ordercode))
            {
                entries.Add(new SendGoodEntry { sourceEntryId = product.ChildOrderCode, amount = DataConvert.ToString(product.Nums) });
            }
            string companyNo = string.Empty;
            Sys_sysShipCompany company = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
            if (company != null)
            {
                companyNo = company.Value;
            }
            ixvonexLogisticsOpDeliverySendOrderOfflineRequest request = new ixvonexLogisticsOpDeliverySendOrderOfflineRequest();
            request.sendGoods = JsonConvert.SerializeObject(new[] { new SendGood { sourceId = order.Ordercode, sendGoodEntries = entries } });
            request.extBody = JsonConvert.SerializeObject(new Dictionary<string, string> { { "logisticsCompanyNo", companyNo }, { "logisticsBillNo", order.Logisticsno } });
            request.gmtSend = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "+0800";
            ixvonexLogisticsOpDeliverySendOrderOfflineResponse response = ToolServer.Ixvonex.Order.ixvonexLogisticsOpDeliverySendOrderOffline(request, shop.Id);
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
                LogisticsOpDeliverySendOrderOfflineResult result = response.Responses[0].Result;
                return result.success ? string.Empty : "订单：" + order.Ordercode + "发货失败，" + result.errorMessage;
            }
            return "订单：" + order.Ordercode + "发货失败";
        }
    }
}
