using Newtonsoft.Json;

namespace ShopeeSDK.Response
{
    /// <summary>
    /// 添加订单备注的响应。
    /// </summary>
    public class AddOrderNoteResponse : ShopeeResponse
    {
    }

    /// <summary>
    /// 已放款订单查询的响应。
    /// </summary>
    public class GetEscrowReleasedOrdersResponse : ShopeeResponse
    {
    }

    /// <summary>
    /// 拆分后子单信息查询的响应。
    /// </summary>
    public class GetForderInfoResponse : ShopeeResponse
    {
    }

    /// <summary>
    /// 拒绝买家取消的响应。
    /// </summary>
    public class RejectBuyerCancellationResponse : ShopeeResponse
    {
    }

    /// <summary>
    /// 撤销拆单的响应。
    /// </summary>
    public class UndoSplitOrderResponse : ShopeeResponse
    {
    }

    /// <summary>
    /// 上传图片的响应。
    /// </summary>
    public class UploadImgResponse : ShopeeResponse
    {
    }

    /// <summary>
    /// 发货方式参数（揽收、自送、非集成物流各需要的字段名）。
    /// </summary>
    public class GetParameterForInitResponse : ShopeeResponse
    {
        [JsonProperty("pickup")]
        public string[] Pickup { get; set; }

        [JsonProperty("dropoff")]
        public string[] Dropoff { get; set; }

        [JsonProperty("non_integrated")]
        public string[] NonIntegrated { get; set; }
    }

    /// <summary>
    /// 订单物流信息的响应。
    /// </summary>
    public class GetOrderLogisticsResponse : ShopeeResponse
    {
        [JsonProperty("logistics")]
        public OrderLogistics logistics { get; set; }
    }

    /// <summary>
    /// 订单的物流信息。
    /// </summary>
    public class OrderLogistics
    {
        [JsonProperty("first_mile_name")]
        public string first_mile_name { get; set; }

        [JsonProperty("last_mile_name")]
        public string last_mile_name { get; set; }

        [JsonProperty("lane_code")]
        public string lane_code { get; set; }

        [JsonProperty("service_code")]
        public string service_code { get; set; }

        [JsonProperty("goods_to_declare")]
        public string goods_to_declare { get; set; }

        [JsonProperty("warehouse_address")]
        public string warehouse_address { get; set; }

        [JsonProperty("warehouse_id")]
        public string warehouse_id { get; set; }

        [JsonProperty("recipient_address")]
        public RecipientAddress recipient_address { get; set; }
    }

    /// <summary>
    /// 收件人地址。
    /// </summary>
    public class RecipientAddress
    {
        [JsonProperty("name")]
        public string name { get; set; }

        [JsonProperty("phone")]
        public string phone { get; set; }

        [JsonProperty("full_address")]
        public string full_address { get; set; }
    }
}
