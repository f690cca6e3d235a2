namespace FQSDK
{
    /// <summary>
    /// 泛起包号请求类
    /// </summary>
    public class WaybillGetZDRequest
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string Orderid { get; set; }
        /// <summary>
        /// 包裹数
        /// </summary>
        public string Parcel_Quantity { get; set; }
    }
}
