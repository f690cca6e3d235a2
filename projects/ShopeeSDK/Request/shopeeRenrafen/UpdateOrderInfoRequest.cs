/*
 * Sends an order update to /UpdateOrderInfo. Callers fill the public properties. GetParameters
 * then calls GetJson, which writes every property by hand into one JSON object, escapes the string
 * values with Esc, encrypts the text with RijndaelCrypt.EncryptTo and returns it as the single
 * data parameter. Integer properties go out as bare JSON numbers and all others as quoted strings,
 * with a null string sent as an empty string.
 */
using ShopeeSDK.Response.shopeeRenrafen;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace ShopeeSDK.Request.shopeeRenrafen
{
    public class UpdateOrderInfoRequest : IShopeeRequest<UpdateOrderInfoResponse>
    {
        /// <summary>
        /// 类型（控制台勿修改）
        /// </summary>
        public int type { set; get; }

        /// <summary>
        /// ID
        /// </summary>
        public int id { set; get; }

        /// <summary>
        /// 平台单号(回传张三单号用)
        /// </summary>
        public string orderCode { set; get; }

        /// <summary>
        /// 店铺ID
        /// </summary>
        public int shopId { set; get; }

        /// <summary>
        /// 订单URL
        /// </summary>
        public string tradeUrl { set; get; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public string productId { set; get; }

        /// <summary>
        /// 发货单号(忽略)
        /// </summary>
        public string sendorderCode { set; get; }

        /// <summary>
        /// 物流公司或物流方式
        /// </summary>
        public string expressName { set; get; }

        /// <summary>
        /// 物流单号
        /// </summary>
        public string expressNo { set; get; }

        /// <summary>
        /// 卖家ID或买家ID
        /// </summary>
        public string buyer { set; get; }

        /// <summary>
        /// 退款/退货原因
        /// </summary>
        public string tradeCode { set; get; }

        /// <summary>
        /// 会员系统ID（国内）
        /// </summary>
        public int sysType { set; get; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public int statue { set; get; }

        /// <summary>
        /// 子订单编号
        /// </summary>
        public string ids { set; get; }

        /// <summary>
        /// 利润
        /// </summary>
        public string grossProfit { set; get; }

        /// <summary>
        /// 运费
        /// </summary>
        public string orderFee { set; get; }

        /// <summary>
        /// 备货库仓库简称
        /// </summary>
        public string storeHouse { set; get; }
        
        /// <summary>
        /// 备货库仓库ID
        /// </summary>
        public string storeHouseId { set; get; }

        /// <summary>
        /// 发货时间yyyy-MM-dd hh:mm:ss
        /// </summary>
        public string tradeTime { set; get; }

        public string isAll { set; get; }


        /// <summary>
        /// Api名称
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "/UpdateOrderInfo";
        }

        /// <summary>
        /// 完整的Api地址
        /// </summary>
        /// <returns></returns>
        public string GetApiUrl()
        {

            return "";
        }

        /// <summary>
        /// 请求参数集合
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> GetParameters()
        {
            // Only the encrypted JSON is sent; the properties never appear as separate parameters,
            // so a new field reaches the server only if GetJson writes it.
            return new ShopeeDictionary() {
                { "data", GetJson() } 
            };
        }

        private static string Esc(string s)
        {
            if (s == null) return "";
            var sb = new System.Text.StringBuilder();
            foreach (char c in s)
            {
                if (c == '"' || c == '\\') sb.Append('\\').Append(c);
                else if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds the JSON by concatenation in a fixed key order, with keys written exactly as the
        /// property names, including statue and sendorderCode. Integers are appended with their
        /// default ToString, so an unset int goes out as 0. For example, with id 5 and orderCode
        /// a"b, the text begins {"id":5,"orderCode":"a\"b".
        /// </summary>
        public string GetJson()
        {
            string json = "{";
            json += "\"id\":" + id;
            json += ",\"orderCode\":\"" + Esc(orderCode) + "\"";
            json += ",\"tradeUrl\":\"" + Esc(tradeUrl) + "\"";
            json += ",\"productId\":\"" + Esc(productId) + "\"";
           json += ",\"sendorderCode\":\"" + Esc(sendorderCode) + "\"";
            json += ",\"shopId\":" + shopId + "";
            json += ",\"type\":" + type + "";
            json += ",\"expressName\":\"" + Esc(expressName) + "\"";
            json += ",\"expressNo\":\"" + Esc(expressNo) + "\"";
            json += ",\"buyer\":\"" + Esc(buyer) + "\"";
            json += ",\"tradeCode\":\"" + Esc(tradeCode) + "\"";
            json += ",\"sysType\":" + sysType + "";
            json += ",\"statue\":" + statue + "";
            json += ",\"ids\":\"" + Esc(ids) + "\"";
            json += ",\"grossProfit\":\"" + Esc(grossProfit) + "\"";
            json += ",\"orderFee\":\"" + Esc(orderFee) + "\"";
            json += ",\"storeHouse\":\"" + Esc(storeHouse) + "\"";
            json += ",\"storeHouseId\":\"" + Esc(storeHouseId) + "\"";
            json += ",\"tradeTime\":\"" + Esc(tradeTime) + "\"";
            json += ",\"isAll\":\"" + Esc(isAll) + "\"";
            json += "}";
            // The returned value is the output of RijndaelCrypt.EncryptTo, not readable JSON, so
            // the plain payload exists only before this step.
            json = Renrafen.CommonUtil.RijndaelCrypt.EncryptTo(json);
            return json;
        }
    }
}
