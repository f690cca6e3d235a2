/*
 * Sends the shipment and rating calls for one order to the Paipai API through ToolServer.Paipai
 * and turns each response into an error string. Both methods convert the shop's Username to a long
 * for the seller number and pass shop.Id to the client. They return response.ErrMsg when IsError
 * is set and an empty string otherwise, so callers treat an empty result as success.
 */
using jalrero.WeldeNo.DbEntity;
using Renrafen.ToolBox.DbEntity;
using jalrero.Tool;
using Renrafen.ToolBox.Tool;
using jalrero.WeldeNo.Common;
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace jalrero.WeldeNo.Service
{
    public class PaipaiApiService
    {
        #region 拍拍商品发货

        /// <summary>
        /// Example: Logisticstype 1 sends the company as NO with an empty tracking number; any
        /// other type maps Logisticscompanyid through the shop's Sysid and sends order.Logisticsno.
        /// </summary>
        public string DealItem(Sys_shop shop,Bill_order order)
        {
            string shipcompanyName = string.Empty;
            string shipLogisticsNo = string.Empty;
            if (order.Logisticstype == 1)
            {
                shipcompanyName = "NO";
                shipLogisticsNo = "";
            }
            else
            {
                // When a mapping is found, its Name is also written back into
                // order.Logisticscompany, so the caller's order object changes; without one, the
                // order's stored company name is sent as it is.
                Sys_sysShipCompany shipComp = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
                if (shipComp != null)
                {
                    shipcompanyName = shipComp.Name;
                    order.Logisticscompany = shipcompanyName;
                }
                else
                {
                    shipcompanyName = order.Logisticscompany;
                }
                shipLogisticsNo = order.Logisticsno;
            }
            int arrivedays = order.ArriveDays;
            SellerConsignDealItemRequest request = new SellerConsignDealItemRequest(Renrafen.CommonUtil.DataConvert.ToLong(shop.Username), order.Ordercode, shipcompanyName, shipLogisticsNo, arrivedays);
            SellerConsignDealItemResponse response = ToolServer.Paipai.Deal.GetSellerConsignDealItemResponse(request, shop.Id);
            if (response.IsError)
            {
                return response.ErrMsg;
            }
            return string.Empty;
        }


        #endregion

        #region 拍拍评价
        public string TradeRate(Sys_shop shop, Bill_order order, AppraiseLevelEnum level, string content)
        {
            EvaluateDealRequest request=new EvaluateDealRequest();
            request.SellerUin = Renrafen.CommonUtil.DataConvert.ToLong(shop.Username);
            request.DealList = order.Ordercode;
            // The enum's numeric value is sent as the evaluation level, so renumbering
            // AppraiseLevelEnum changes what the API receives.
            request.EvalLevel = (long)level;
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
