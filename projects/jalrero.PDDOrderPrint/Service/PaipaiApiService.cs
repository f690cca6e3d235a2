/*
 * Sends shipment and buyer rating requests for an order to the Paipai open API through
 * ToolServer.Paipai, returning the response's error text on failure and an empty string on
 * success.
 */
using Renrafen.ToolBox.DbEntity;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Open.Paipai.Response;
using Open.Paipai.Request;

namespace jalrero.PDDOrderPrint.Service
{
    public  class PaipaiApiService
    {
       #region 发货
        public string  DealItem(Sys_shop shop, Bill_order order)
        {
            string LogisticsCompany = string.Empty;
            string LogisticsNo = string.Empty;
            // Logisticstype 1 sends company "NO" with an empty tracking number; any other value
            // maps the stored company id through the shop's system id.
            if (order.Logisticstype == 1)
            {
                LogisticsCompany = "NO";
                LogisticsNo = string.Empty;
            }
            else
            {
                Sys_sysShipCompany sysShipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(
               order.Logisticscompanyid,shop.Sysid );
                if (sysShipCompany != null)
                {
                    LogisticsCompany = sysShipCompany.Name;
                    // Writes the mapped name back onto the order, so the caller's object changes
                    // as a side effect; without a mapping, the order's own company name is sent.
                    order.Logisticscompany = LogisticsCompany;
                }
                else
                {
                    LogisticsCompany = order.Logisticscompany;
                }
                LogisticsNo = order.Logisticsno;
            }
            int nArriveDays = order.ArriveDays;
            // The seller id comes from shop.Username converted by DataConvert.ToLong.
            SellerConsignDealItemRequest request =
    new SellerConsignDealItemRequest(DataConvert.ToLong(shop.Username),
     order.Ordercode, LogisticsCompany, LogisticsNo, nArriveDays);
            SellerConsignDealItemResponse response=ToolServer.Paipai.Deal.GetSellerConsignDealItemResponse(
                request, shop.Id);
            if (response.IsError)
            {
                return response.ErrMsg;
            }
            return string.Empty;
        }
        #endregion

       #region 评价

        public string TradeRate(Sys_shop shop, Bill_order order, AppraiseLevelEnum level,string  content)
        {
            EvaluateDealRequest request = new EvaluateDealRequest();
            request.SellerUin = DataConvert.ToLong(shop.Username);
            request.DealList = order.Ordercode;
            // Sends the enum's numeric value as the rating level, with the order code as the deal
            // list.
            request.EvalLevel =(long)level;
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
