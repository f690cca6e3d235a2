/*
 * Sends shipment confirmations and buyer ratings for Paipai orders. Each method builds a Paipai
 * request from the shop and the order and sends it through ToolServer.Paipai with the shop id. It
 * returns the error message on failure or an empty string on success.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleCount.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.OrderSaleCount.Service
{
    public class PaipaiApiService
    {
        /// <summary>
        /// 点拍拍
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public string DealItem(Sys_shop shop, Bill_order order)
        {
            string expressCompany = string.Empty;//物流公司名称
            string transCode = string.Empty;//物流单号
            Sys_sysShipCompany shipCompany;
            // Logistics type 1 is sent as company "NO" with no tracking number; every other type
            // looks up the company name.
            if (order.Logisticstype == 1)
            {
                expressCompany = "NO";
                transCode = string.Empty;
            }
            else
            {
                // When the shop's system maps the company id, that name is sent and also written
                // back onto the caller's order object.
                shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
                if(shipCompany != null)
                {
                    expressCompany = shipCompany.Name;
                    order.Logisticscompany = expressCompany;
                }
                else
                {
                    // With no mapping, the company name already stored on the order is sent as it
                    // is.
                    expressCompany = order.Logisticscompany;//物流公司名称
                }
                transCode = order.Logisticsno;//物流单号
            }

            int arriveDays = order.ArriveDays;//到货天数

            // The shop's Username is converted to a long and sent as the seller id; TradeRate uses
            // the same conversion.
            Open.Paipai.Request.SellerConsignDealItemRequest request = new Open.Paipai.Request.SellerConsignDealItemRequest(DataConvert.ToLong(shop.Username), order.Ordercode, expressCompany, transCode, arriveDays);
            Open.Paipai.Response.SellerConsignDealItemResponse response = ToolServer.Paipai.Deal.GetSellerConsignDealItemResponse(request, shop.Id);

            if (response.IsError)
            {
                return response.ErrMsg;
            }
            return string.Empty;
        }

        /// <summary>
        /// 拍拍评价
        /// </summary>
        /// <param name="shop">当前操作的店铺</param>
        /// <param name="order">订单</param>
        /// <param name="level">评价结果等级[1,2,3],1-好评,2-中评,3-差评</param>
        /// <param name="content">评价内容</param>
        /// <returns></returns>
        public string TradeRate(Sys_shop shop, Bill_order order, AppraiseLevelEnum level, string content)
        {
            Open.Paipai.Request.EvaluateDealRequest request = new Open.Paipai.Request.EvaluateDealRequest();
            request.SellerUin = DataConvert.ToLong(shop.Username);
            // Only this order's code is placed in the deal list.
            request.DealList = order.Ordercode;
            request.EvalLevel = (long)level;
            request.EvalContent = content;

            Open.Paipai.Response.EvaluateDealResponse response = ToolServer.Paipai.Evaluation.GetDealDetail(request, shop.Id);
            // Callers detect success by checking for an empty string.
            if (response.IsError)
            {
                return response.ErrMsg;
            }
            return string.Empty;
        }
    }
}
