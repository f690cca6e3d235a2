using Newtonsoft.Json;

namespace OBLALIA.Response
{
    /// <summary>
    /// PDD 网关解密批量 响应
    /// </summary>
    public class PddGatewayDecryptResponse : PDDResponse
    {

        public string page_table_id { get; set; }

        public string request_id { get; set; }

        public string client_id { get; set; }

        /// <summary>
        /// The shop id is a long. Values that are not numeric would fail to deserialize.
        /// </summary>
        public long mall_id { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public string order_sn { get; set; }

        /// <summary>
        /// 解密错误码
        /// </summary>
        public string error_code { get; set; }

        /// <summary>
        /// 解密错误信息
        /// </summary>
        public string error_msg { get; set; }
        public string sub_msg { get; set; }
        public string sub_code { get; set; }


        /// <summary>
        /// 响应体
        /// </summary>
        [JsonProperty("order_info")]
        public Order_info data { get; set; }

        /// <summary>
        ///  网关解密获取风控Token
        /// </summary>        
        [JsonProperty("risk_info")]
        public Risk_info RiskInfo { get; set; }
    }

    /// <summary>
    /// Field names match the JSON keys directly.
    /// </summary>
    public class Order_info
    {
        /// <summary>
        /// 收货人姓名
        /// </summary>        
        public string receiver_name { get; set; }

        /// <summary>
        /// 收货人手机号
        /// </summary>
        public string receiver_phone { get; set; }

        /// <summary>
        /// 收货人地址
        /// </summary>
        public string receiver_address { get; set; }

        public string address { get; set; }

        /// <summary>
        /// 身份证姓名
        /// </summary>
        public string id_card_name { get; set; }

        /// <summary>
        /// 身份证号码
        /// </summary>
        public string id_card_num { get; set; }

        /// <summary>
        /// 支付单号
        /// </summary>
        public string pay_no { get; set; }

        /// <summary>
        /// 运单号
        /// </summary>
        public string tracking_number { get; set; }

        /// <summary>
        /// 留学生绑定身份信息
        /// </summary>
        public string card_info_list { get; set; }

        /// <summary>
        /// 跨境订单交易id，订单如果为跨境订单时可以返回此现在内容到物流公司
        /// </summary>
        public string inner_transaction_id { get; set; }
        /// <summary>
        ///  虚拟号码
        /// </summary>
        public string virtual_identify_number { get; set; }

        /// <summary>
        ///  号码类型
        /// </summary>
        public string virtual_number_type { get; set; }
    }

    public class Risk_info
    {
        public string verify_auth_token { get; set; }
    }

}
