/*
 * Sends a shipped-status update for a single order to the ELM open platform and turns the response
 * into a message string, where an empty string means success and anything else is error text.
 * DealItem trims the waybill number and passes the order to Send. Send builds the status request
 * and resolves the courier name to a code/name pair through GetDeliveryCorp. The split and merge
 * entry points share the same string-result convention.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ApiClient;
using jalrero.Common;
using ELMSDK.Request;
using ELMSDK.Response;
using jalrero.ELMDDOrderPrint.Common;
using jalrero.ELMDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using ELMSDK;
using jalrero.ELMDDOrderPrint.IService;
using Renrafen.ToolBox.Tool;

namespace jalrero.ELMDDOrderPrint.Service
{
    public class ELMDDApiService
    {
        private IOrderListService _orderListService;

        public ELMDDApiService(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        #region 发货信息
        /// <summary>
        /// Entry point for shipping one order; the order object passed in is changed, and its
        /// trimmed waybill number is what gets sent.
        /// </summary>
        public string DealItem(Renrafen.ToolBox.DbEntity.Sys_shop shop, Bill_order order)
        {
            // Only the part before the first '-' is kept, so "SF123-2" becomes "SF123".
            if (order.Logisticsno.Contains("-"))
            {
                order.Logisticsno = order.Logisticsno.Substring(0,order.Logisticsno.IndexOf('-'));
            }

            return Send(shop, order);
        }

        /// <summary>
        /// The order code is used as the request's OrderId, waybillId and entityId, and the status
        /// is always DELIVERY_SHIPPING.
        /// </summary>
        private string Send(Renrafen.ToolBox.DbEntity.Sys_shop shop, Bill_order order)
        {
            LpdspUpdStatusRequest req = new LpdspUpdStatusRequest();
            req.OrderId = order.Ordercode;
            UpdateWaybillStatusReq data = new UpdateWaybillStatusReq();
            data.requestId = Guid.NewGuid().ToString();
            data.source = shop.Username.ToString();
            data.isTest = "false";
            data.waybillId = order.Ordercode;
            data.entityId = order.Ordercode;
            //发货 DELIVERY_SHIPPING   揽件 DELIVERY_COLLECTED   签收 DELIVERY_SIGNED
            data.statusCode = "DELIVERY_SHIPPING";  //发货 DELIVERY_SHIPPING
            data.deliveryProviderDTO = new deliveryProviderDTO() { partner = "ALI_HEALTH" };
            // The epoch is converted to local time so it can be subtracted from local
            // DateTime.Now; dividing the 100-nanosecond tick difference by 10000 gives
            // milliseconds, so a 10,000,000-tick gap becomes "1000".
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
            data.occurredAt = ((DateTime.Now.Ticks - startTime.Ticks) / 10000).ToString();

            // The courier name comes from the system mapping of Logisticscompanyid first, and
            // falls back to the order's own company text with the "系统-" prefix removed.
            var cpComoany = Renrafen.ToolBox.Tool.ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, SysHelper.CurrSysId);
            string companyName = string.Empty;
            if (cpComoany == null)
            {
                if (!string.IsNullOrEmpty(order.Logisticscompany))
                {
                    companyName = order.Logisticscompany.Replace("系统-", "");
                }
            }
            else
            {
                companyName = cpComoany.Name;
            }

            // GetDeliveryCorp always returns "code,name" with exactly one comma, so both indexes
            // exist; an empty company name yields "UNKNOWN,其他快递".
            string[] delivery = GetDeliveryCorp(companyName).Split(',');
            data.extInfo = new extInfo()
            {
                DELIVERY_CORP_ID = delivery[0],
                DELIVERY_CORP_NAME = delivery[1],
                DELIVERY_BILL_ID = order.Logisticsno
            };
            req.UpdateWaybillStatusReq = data;

            LpdspUpdStatusResponse response = Renrafen.ToolBox.Tool.ToolServer.ELM.Order.LpdspUpdStatus(shop.Id, req);
            // A null response gives a fixed failure message, and a non-null one succeeds only when
            // ErrNo is 0 and Data.Success is true.
            if (response != null)
            {
                if (response.Body.ErrNo == 0 && response.Body.Data.Success)
                {

                    return "";
                }
                else
                {

                    return response.Body.Error;
                }
            }
            else
            {

                return "发货请求失败";
            }


        }
        #endregion

        #region 拆分合并发货信息
        public string ChildItem(Renrafen.ToolBox.DbEntity.Sys_shop shop, string ordercode, List<Bill_orderProduct> Products)
        {
            return ChildSend(shop, ordercode, Products);
        }

        private string ChildSend(Renrafen.ToolBox.DbEntity.Sys_shop shop, string ordercode, List<Bill_orderProduct> Products)
        {
            return string.Empty;
        }
        #endregion

        #region 拆分合并-追加一个新的包裹的物流ID及物流商名称
        public string ChildAddSinglePack(Renrafen.ToolBox.DbEntity.Sys_shop shop, string logisticscode, List<Bill_orderProduct> Products)
        {
            return ChildAddSinglePackSend(shop, logisticscode, Products);
        }

        private string ChildAddSinglePackSend(Renrafen.ToolBox.DbEntity.Sys_shop shop, string logisticscode, List<Bill_orderProduct> Products)
        {
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// Matches on the first two characters of each Chinese courier name, so "中通速递" hits "中通"
        /// and returns "ZTO,中通快递"; the fallback is returned when nothing matches.
        /// </summary>
        public string GetDeliveryCorp(string companyName)
        {
            Dictionary<string, string> corpDic = new Dictionary<string, string>();
            corpDic.Add("EMS", "邮政EMS");
            corpDic.Add("STO", "申通快递");
            corpDic.Add("YTO", "圆通速递");
            corpDic.Add("YUNDA", "韵达快递");
            corpDic.Add("BEST", "百世快递");
            corpDic.Add("SF", "顺丰快递");
            corpDic.Add("DANNIAO", "丹鸟快递");
            corpDic.Add("CAINIAO", "菜鸟快递");
            corpDic.Add("ZTO", "中通快递");
            foreach (var item in corpDic)
            {
                // Contains is used rather than an exact match, so any company text that includes
                // the two-character prefix is accepted.
                if (companyName.Contains(item.Value.Substring(0, 2)))
                {
                    return item.Key + "," + item.Value;
                }
            }

            return "UNKNOWN" + "," + "其他快递";
        }
    }
}
