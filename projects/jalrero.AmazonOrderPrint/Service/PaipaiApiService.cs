/*
 * Sends two seller actions for a Paipai order through ToolServer.Paipai: marking the deal as
 * shipped and rating it. Both methods use the shop's Username, converted to a long, as the seller
 * id and the order code as the deal, and send the request with the shop's Id. Each returns the
 * response's error message on failure or an empty string on success.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.AmazonOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.AmazonOrderPrint.Service
{
    public class PaipaiApiService
    {
        public string DealItem(Sys_shop shop, Bill_order order)
        {
            string company = string.Empty, no = string.Empty;
            // Logistics type 1 sends company "NO" with an empty tracking number. Any other type
            // maps the company id to the platform's name and sends the order's tracking number.
            if (order.Logisticstype == 1)
            {
                company = "NO";
                no = string.Empty;
            }
            else
            {
                Sys_sysShipCompany ship = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
                if (ship != null)
                {
                    company = ship.Name;
                    // Also writes the mapped name onto the passed order, so the caller sees it
                    // afterwards.
                    order.Logisticscompany = ship.Name;
                }
                else
                {
                    // With no mapping, the company name already on the order is sent unchanged.
                    company = order.Logisticscompany;
                }
                no = order.Logisticsno;
            }
            long arriveday = order.ArriveDays;
            SellerConsignDealItemRequest request = new SellerConsignDealItemRequest(
                DataConvert.ToLong(shop.Username), 
                order.Ordercode, 
                company, 
                no, 
                arriveday);
            SellerConsignDealItemResponse response = ToolServer.Paipai.Deal.GetSellerConsignDealItemResponse(request, shop.Id);
            if (response.IsError)
            {
                return response.ErrMsg;
            }
            return string.Empty;
        }

        public string TradeRate(Sys_shop shop, Bill_order order, AppraiseLevelEnum level, string content)
        {
            EvaluateDealRequest request = new EvaluateDealRequest();
            request.SellerUin = DataConvert.ToLong(shop.Username);
            request.DealList = order.Ordercode;
            // The enum's numeric value is sent as the evaluation level, with an empty reply.
            request.EvalLevel = (long)level;
            request.EvalContent = content;
            request.ReplyContent = string.Empty;

            EvaluateDealResponse response = ToolServer.Paipai.Evaluation.GetDealDetail(request, shop.Id);
            if (response.IsError)
            {
                return response.ErrMsg;
            }
            return string.Empty;
        }
    }
}
