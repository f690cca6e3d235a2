/*
 * Sends shipment confirmations and seller ratings to the Taobao open platform through
 * ToolServer.Taobao, one request per order under the shop's id. DealItem picks the shipping call
 * from the order's Logisticstype. Each call reports its result as a string: empty on success,
 * otherwise the sub-error message, falling back to the main error message when that is empty. The
 * offline and online paths first map the order's logistics company to the platform code and write
 * the mapped name back onto the order.
 */
using jalrero.AmazonOrderPrint.DbEntity;
using Renrafen.CommonUtil;

using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api;
using Top.Api.Request;

namespace jalrero.AmazonOrderPrint.Service
{
    public class TaobaoApiService
    {
        public string DealItem(Sys_shop shop, Bill_order order)
        {
            // 1 goes to SendDummy, 0 to OfflineSend, and every other value goes to OnLineSend.
            switch (order.Logisticstype)
            {
                case 1:
                    return SendDummy(shop, order);
                case 0:

                    return OfflineSend(shop, order);
                default:
                    return OnLineSend(shop, order);
            }


        }
        /// <summary>
        /// 评价
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <param name="level"></param>
        /// <param name="content"></param>
        /// <returns>empty成功，其他失败原因</returns>
        public string TradeRate(Sys_shop shop, Bill_order order, AppraiseLevelEnum level, string content)
        {

            TraderateAddRequest request = new TraderateAddRequest();
            request.Tid = order.Ordercode.ToLong();
            request.Result = level.ToString();
            request.Role = "seller";
            request.Content = content;

            var message = string.Empty;
            var response = ToolServer.Taobao.Trade.RateAdd(request, shop.Id);
            if (response.IsError)
            {
                if (!string.IsNullOrEmpty(response.SubErrMsg))
                {
                    message = response.SubErrMsg;
                }
                else
                {
                    message = response.ErrMsg;
                }

                // When the error text matches one of these messages, the same rating is retried as
                // a list request. The substring test also matches both exact messages.
                if (message == "不能对父子订单中的父订单进行评价" || message == "不能对多笔子订单的父订单进行评价" || message.IndexOf("父订单进行评价") >= 0)
                {
                    TraderateListAddRequest requestList = new TraderateListAddRequest();
                    requestList.Tid = order.Ordercode.ToLong();
                    requestList.Result = level.ToString();
                    requestList.Role = "seller";
                    requestList.Content = content;

                    var responseList = ToolServer.Taobao.Trade.RateListAdd(requestList, shop.Id);
                    if (responseList.IsError)
                    {
                        Log.WriteLog(string.Format("淘宝评价订单失败(TraderateListAddRequest)(shopId={0},orderCode={1}),{2}", shop.Id, order.Ordercode, responseList.Body));
                        if (!string.IsNullOrEmpty(responseList.SubErrMsg))
                        {
                            message = responseList.SubErrMsg;
                        }
                        else
                        {
                            message = responseList.ErrMsg;
                        }
                        return message;
                    }
                    // A successful retry returns empty, and the first failure is then not logged.
                    return string.Empty;
                }
                // Logged only when no retry was attempted. The returned text is the sub-error or
                // main error chosen above.
                Log.WriteLog(string.Format("淘宝评价订单失败(TraderateAddRequest)(shopId={0},orderCode={1}),{2}", shop.Id, order.Ordercode, response.Body));
                return message;
            }
            else
            {
             
                // message is still empty here, so success returns the empty string.
                return message;
            }


        }

        private string SendDummy(Sys_shop shop, Bill_order order)
        {
            var request = new LogisticsDummySendRequest();
            // Only the order code is sent; this call needs no company or tracking number.
            request.Tid = order.Ordercode.ToLong();
            var response = ToolServer.Taobao.Trade.SendDummy(request, shop.Id);
            if (response.IsError)
            {
                if (!string.IsNullOrEmpty(response.SubErrMsg))
                {
                    return response.SubErrMsg;
                }
                else
                {
                    return response.ErrMsg;
                }
            }
            else
            {
                return string.Empty;
            }
        }
        private string OfflineSend(Sys_shop shop, Bill_order order)
        {
            var request = new LogisticsOfflineSendRequest();
            // A null mapping means no platform code was found, and the order's own
            // Logisticscompany text is then sent as the code unchanged.
            var com = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
            var code = string.Empty;
            if (com == null)
            {
                code = order.Logisticscompany;
            }
            else
            {
                code = com.Value;
                // Writes back to the caller's order. Only the company name changes here, whereas
                // OnLineSend also replaces Logisticscompanyid.
                order.Logisticscompany = com.Name;
            }
            request.CompanyCode = code;
            request.Tid = order.Ordercode.ToLong();
            request.OutSid = order.Logisticsno;
            var response = ToolServer.Taobao.Trade.SendOffline(request, shop.Id);
            if (response.IsError)
            {
                if (!string.IsNullOrEmpty(response.SubErrMsg))
                {
                    return response.SubErrMsg;
                }
                else
                {
                    return response.ErrMsg;
                }
            }
            else
            {
                return string.Empty;
            }
        }
        private string OnLineSend(Sys_shop shop, Bill_order order)
        {
            var request = new LogisticsOnlineSendRequest();
            var sysCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
            var code = string.Empty;
            if (sysCompany == null)
            {
                code = order.Logisticscompany;
            }
            else
            {
                code = sysCompany.Value;
                order.Logisticscompany = sysCompany.Name;
                // Also replaces the order's company id with the mapped entry's Id, so the caller's
                // order now carries the mapping result.
                order.Logisticscompanyid = sysCompany.Id;
            }

            request.CompanyCode = code;
            request.Tid = order.Ordercode.ToLong();
            request.OutSid = order.Logisticsno;
            // The request carries the company code, the order code as a long Tid and the tracking
            // number as OutSid.
            var response = ToolServer.Taobao.Trade.SendOnline(request, shop.Id);
            if (response.IsError)
            {
                if (!string.IsNullOrEmpty(response.SubErrMsg))
                {
                    return response.SubErrMsg;
                }
                else
                {
                    return response.ErrMsg;
                }
            }
            else
            {
                return string.Empty;
            }
        }

    }
}
