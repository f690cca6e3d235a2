/*
 * Calls the Paipai open API for a shop, either to report an order as shipped or to post an
 * evaluation of a deal. Both methods build a request from the shop and order, send it with the
 * shop's Id, and return the response's error message on failure or an empty string on success.
 * DealItem works out the logistics company and number from the order's logistics type first. When
 * the company is mapped to the shop's system, it writes that name back onto the order.
 */
using Renrafen.ToolBox.DbEntity;
using Open.Paipai.Response;
using jalrero.KSOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Open.Paipai;
using Open.Paipai.Request;

namespace jalrero.KSOrderPrint.Service
{
    public class PaipaiApiService
    {
        /// <summary>
        /// 发货拍拍API对接
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns>返回错误原因</returns>
        public string DealItem(Sys_shop shop, Bill_order order)
        {
            string logisticsCompany = string.Empty;
            string logisticsNo = string.Empty;
            // A Logisticstype of 1 sends the literal company "NO" with an empty logistics number,
            // and the company lookup is skipped.
            if (order.Logisticstype == 1)
            {
                logisticsCompany = "NO";
                logisticsNo = string.Empty;
            }
            else
            {
                // Maps the order's company id to the shop system's ship company; when found, its
                // name is also written back to order.Logisticscompany, which changes the caller's
                // object.
                Sys_sysShipCompany shipCompany =
                    ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
                if (shipCompany != null)
                {
                    logisticsCompany = shipCompany.Name;
                    order.Logisticscompany = logisticsCompany;
                }
                else
                {
                    logisticsCompany = order.Logisticscompany;
                }
                logisticsNo = order.Logisticsno;
            }
            int arriveDays = order.ArriveDays;
            // The seller id comes from shop.Username through DataConvert.ToLong, and the delivery
            // days come straight from the order.
            SellerConsignDealItemRequest request = new SellerConsignDealItemRequest(
                DataConvert.ToLong(shop.Username), order.Ordercode, logisticsCompany, logisticsNo, arriveDays);
            SellerConsignDealItemResponse response = ToolServer.Paipai.Deal.GetSellerConsignDealItemResponse(request,
                                                                                                             shop.Id);
            // Callers tell success by an empty return string, not by an exception or a flag.
            if (response.IsError)
            {
                return response.ErrMsg;
            }
            return string.Empty;
        }
        /// <summary>
        /// 拍拍评论
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <param name="level"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public string TradeRate(Sys_shop shop, Bill_order order, AppraiseLevelEnum level, string content)
        {
            // Evaluates one deal per call: DealList gets this single order code, and the enum
            // level is sent as its numeric value.
            EvaluateDealRequest request = new EvaluateDealRequest();
            request.SellerUin = DataConvert.ToLong(shop.Username);
            request.DealList = order.Ordercode;
            request.EvalLevel = (long)level;
            request.EvalContent = content;
            EvaluateDealResponse response = ToolServer.Paipai.Evaluation.GetDealDetail(request, shop.Id);
            if (response.IsError)
            {
                return response.ErrMsg;
            }
            return string.Empty;
        }
    }
}
