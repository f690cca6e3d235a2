/*
 * Calls the Paipai deal API for two seller actions on an order: marking it shipped and posting a
 * rating. Both take the seller id from shop.Username converted to a long. Each returns the API's
 * error message on failure or an empty string on success.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IService;
using Open.Paipai.Response;
using Renrafen.ToolBox.Tool;
using Open.Paipai.Request;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.Service
{
    public class PaipaiApiService
    {
        /// <summary>
        /// 拍拍发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public string DealItem(Sys_shop shop, Bill_order order)
        {
            string logisticsCompany = string.Empty;
            string logisticsNo = string.Empty;
            // Logisticstype 1 sends the company as "NO" with no tracking number. Any other type
            // sends a company name and the order's tracking number.
            if (order.Logisticstype == 1)
            {
                logisticsCompany = "NO";
                logisticsNo = string.Empty;
            }
            else
            {
                // Maps the order's company id to the company record for this shop's platform. When
                // a record is found, its name is also written back to order.Logisticscompany,
                // which changes the caller's object. Otherwise the name already on the order is
                // sent.
                Sys_sysShipCompany shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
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
            SellerConsignDealItemRequest request = new SellerConsignDealItemRequest(DataConvert.ToLong(shop.Username), order.Ordercode, logisticsCompany, logisticsNo, arriveDays);
            SellerConsignDealItemResponse result = ToolServer.Paipai.Deal.GetSellerConsignDealItemResponse(request, shop.Id);
            if (result.IsError)
            {
                return result.ErrMsg;
            }
            return string.Empty;
        }
        /// <summary>
        /// 评价订单
        /// </summary>
        /// <param name="level">等级</param>
        /// <param name="content">内容</param>
        /// <returns></returns>
        public string TradeRate(Sys_shop shop, Bill_order order, AppraiseLevelEnum level, string content)
        {
            EvaluateDealRequest request = new EvaluateDealRequest();
            request.SellerUin = DataConvert.ToLong(shop.Username);
            request.DealList = order.Ordercode;
            // The enum's numeric value is sent as the evaluation level.
            request.EvalLevel = (long)level;
            request.EvalContent = content;
            EvaluateDealResponse result = ToolServer.Paipai.Evaluation.GetDealDetail(request, shop.Id);
            if (result.IsError)
            {
                return result.ErrMsg;
            }
            return string.Empty;
        }
    }
}
