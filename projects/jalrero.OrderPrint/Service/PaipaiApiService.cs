/*
 * Wraps two seller calls to the Paipai API: consigning an order for shipment and rating a deal.
 * Each method builds a request from the shop and order and sends it through ToolServer.Paipai with
 * the shop id. It returns the response's error message, or an empty string when the response
 * reports no error.
 */
using jalrero.OrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace jalrero.OrderPrint.Service
{
    public class PaipaiApiService
    {
        #region 订单发货
        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        public string DealItem(Sys_shop shop, Bill_order order)
        {
            SellerConsignDealItemRequest request;
            SellerConsignDealItemResponse response;
            string TransportName=string.Empty;
            string TransportId=string.Empty;
            // Logisticstype 1 sends "NO" as the transport name with an empty transport id. Any
            // other type sends a mapped company name and the order's logistics number.
            if (order.Logisticstype == 1)
            {
                TransportName = "NO";
                TransportId = string.Empty;
            }
            else
            {
                // Maps the order's company id into the shop's system. When a match is found, its
                // name also overwrites order.Logisticscompany on the caller's object; otherwise
                // the order's own company name is sent.
                Sys_sysShipCompany comany = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
                if (comany != null)
                {
                    TransportName = comany.Name;
                    order.Logisticscompany = TransportName;
                }
                else
                {
                    TransportName = order.Logisticscompany;
                }
                TransportId = order.Logisticsno;
            }
            int Days = order.ArriveDays;
            // shop.Username is converted into the numeric seller id, and ArriveDays is passed
            // unchanged.
            request = new SellerConsignDealItemRequest(DataConvert.ToLong(shop.Username), order.Ordercode, TransportName, TransportId, Days);
            response = ToolServer.Paipai.Deal.GetSellerConsignDealItemResponse(request, shop.Id);
            if (response.IsError)
            {
                return response.ErrMsg;
            }
            return string.Empty;
        }
        #endregion

        #region 评价订单
        /// <summary>
        /// 评价订单
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <param name="level"></param>
        /// <param name="content"></param>
        public string TradeRate(Sys_shop shop, jalrero.OrderPrint.DbEntity.Bill_order order, AppraiseLevelEnum level, string content)
        {
            EvaluateDealRequest request = new EvaluateDealRequest();
            request.SellerUin = DataConvert.ToLong(shop.Username);
            request.DealList = order.Ordercode;
            // The enum's numeric value is sent as the evaluation level.
            request.EvalLevel = (long)level;
            // Content longer than 60 characters is cut to its first 60, so 75 characters send only
            // the first 60. content must not be null, since its Length is read.
            if (content.Length > 60)
                request.EvalContent = content.Substring(0, 60);
            else
                request.EvalContent = content;

            EvaluateDealResponse response = ToolServer.Paipai.Evaluation.GetDealDetail(request, shop.Id);

            if (response.IsError)
            {
                return response.ErrMsg;
            }
            return string.Empty;
        }
        #endregion
    }
}
