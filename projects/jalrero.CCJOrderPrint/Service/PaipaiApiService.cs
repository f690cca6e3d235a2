/*
 * Calls the Paipai open API for two seller actions on one order: shipping it (DealItem) and rating
 * the deal (TradeRate). Both return the API error message, or an empty string on success. The
 * seller id sent in each request comes from the shop's Username.
 */
using jalrero.CCJOrderPrint.IService;
using System.Windows.Forms;
using static Renrafen.ToolBox.Tool.ToolServer; using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Pop;
using jalrero.CCJOrderPrint.Common;

namespace jalrero.CCJOrderPrint.Service
{
    public class PaipaiApiService
    {
        public string DealItem(Sys_shop shop, DbEntity.Bill_order order)
        {
            string companyName = string.Empty;
            string expressNo = string.Empty;
            Sys_sysShipCompany shipComp;
            // When Logisticstype is 1, the request carries company "NO" and an empty express
            // number. The ship company lookup is skipped.
            if (order.Logisticstype == 1)
            {
                companyName = "NO";
                expressNo = string.Empty;
            }
            else 
            {
                // The company mapping is looked up with the shop's own Sysid.
                shipComp = BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
                if (shipComp != null)
                {
                    companyName = shipComp.Name;
                    // The mapped name is also written back onto the passed order, so the caller
                    // sees the change.
                    order.Logisticscompany = companyName;
                }
                else
                {
                    // Without a mapping, the company text already stored on the order is sent as
                    // it is.
                    companyName = order.Logisticscompany;
                }
               
                expressNo = order.Logisticsno;
            }

            int arriveDays = order.ArriveDays;
            // The seller uin is Username converted with DataConvert.ToLong. The order's ArriveDays
            // is sent with the tracking details.
            Open.Paipai.Request.SellerConsignDealItemRequest request = new Open.Paipai.Request.SellerConsignDealItemRequest(DataConvert.ToLong(shop.Username), order.Ordercode, companyName, expressNo, arriveDays);
            Open.Paipai.Response.SellerConsignDealItemResponse response = ToolServer.Paipai.Deal.GetSellerConsignDealItemResponse(request, shop.Id);

            // IsError decides the result: its ErrMsg is returned on failure, and an empty string
            // otherwise.
            if (response.IsError)
            {
                return response.ErrMsg;
            }
            return string.Empty;
        }

        public string TradeRate(Sys_shop shop, DbEntity.Bill_order order, DbEntity.AppraiseLevelEnum level, string content)
        {
            Open.Paipai.Request.EvaluateDealRequest request = new Open.Paipai.Request.EvaluateDealRequest();
            request.SellerUin = DataConvert.ToLong(shop.Username);
            // Only this one order code goes into DealList.
            request.DealList = order.Ordercode;
            // The evaluation level is the numeric value of the AppraiseLevelEnum member, cast to
            // long.
            request.EvalLevel = (long)level;
            request.EvalContent = content;
            Open.Paipai.Response.EvaluateDealResponse response = ToolServer.Paipai.Evaluation.GetDealDetail(request, shop.Id);
            if (response.IsError)
            {
                return response.ErrMsg;
            }
            return string.Empty;
        }
    }
}
