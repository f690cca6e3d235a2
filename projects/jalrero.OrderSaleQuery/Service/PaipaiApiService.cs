/*
 * Sends shipment confirmation and order ratings through the Open.Paipai API. Both methods use
 * shop.Username converted to long as the seller id and shop.Id for the call. Each returns the
 * response's ErrMsg when IsError is set, and an empty string otherwise.
 */
using jalrero.OrderSaleQuery.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleQuery.Service
{
    /// <summary>
    /// 拍拍订单处理类
    /// </summary>
    public class PaipaiApiService
    {
        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public string DealItem(Sys_shop shop, Bill_order order)
        {
            string errors = string.Empty;
            string logisticsCompany = string.Empty;
            string logisticsno = string.Empty;
            // When no logistics is used, the company is sent as "NO" with an empty tracking
            // number.
            if (order.Logisticstype == (int)LogisticsTypeEnum.NoLogistics)
            {
                logisticsCompany = "NO";
                logisticsno = string.Empty;
            }
            else
            {
                // Converts the stored company id into this platform's company entry for
                // shop.Sysid.
                Sys_sysShipCompany company = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
                if (company != null)
                {
                    logisticsCompany = company.Name;
                    // Writes the converted name back onto the caller's order object, so the change
                    // is visible after the call returns.
                    order.Logisticscompany = logisticsCompany;
                }
                else
                {
                    // When no conversion exists, the name already stored on the order is sent as
                    // is.
                    logisticsCompany = order.Logisticscompany;
                }
                logisticsno = order.Logisticsno;
            }
            // ArriveDays is sent unchanged as the expected arrival days.
            int arrivaldays = order.ArriveDays;
            SellerConsignDealItemRequest request = new SellerConsignDealItemRequest(DataConvert.ToLong(shop.Username), order.Ordercode,
                logisticsCompany, logisticsno, arrivaldays);
            SellerConsignDealItemResponse response =
                ToolServer.Paipai.Deal.GetSellerConsignDealItemResponse(request, shop.Id);
            // The response is read without a null check, and an empty string means the shipment
            // was accepted.
            if (response.IsError)
            {
                return response.ErrMsg;
            }
            return errors;
        }
        /// <summary>
        /// 评价订单
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <param name="level"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public string TradeRate(Sys_shop shop, Bill_order order, AppraiseLevelEnum level, string content)
        {
            // Rates a single order by putting its code in DealList and sending the rating level
            // enum as a long.
            EvaluateDealRequest request = new EvaluateDealRequest();
            request.SellerUin = DataConvert.ToLong(shop.Username);
            request.DealList = order.Ordercode;
            request.EvalLevel = ((long)level);
            request.EvalContent = content;
            // The rating request goes through the Evaluation client's GetDealDetail method, and
            // its IsError flag decides the return value.
            EvaluateDealResponse response = ToolServer.Paipai.Evaluation.GetDealDetail(request, shop.Id);
            if (response.IsError)
            {
                return response.ErrMsg;
            }
            return string.Empty;
        }
    }
}
