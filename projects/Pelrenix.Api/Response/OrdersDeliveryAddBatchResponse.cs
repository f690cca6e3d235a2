using System.Xml.Serialization;

namespace Pelrenix.Api.Response
{
    /// <summary>
    /// 批量订单发货响应类
    /// </summary>
    public class OrdersDeliveryAddBatchResponse : PelrenixResponse
    {
        /// <summary>
        /// 订单发货批量返回结果
        /// </summary>
        [XmlElement("result")]
        public DeliveryResult Result { get; set; }
    }

    /// <summary>
    /// 订单发货批量返回结果信息
    /// </summary>
    public class DeliveryResult
    {
        /// <summary>
        /// 失败的订单号
        /// </summary>
        [XmlElement("failOrderCodes")]
        public string[] FailOrderCodes { get; set; }
        /// <summary>
        /// 成功的订单号
        /// </summary>
        [XmlElement("succOrderCodes")]
        public string[] SuccOrderCodes { get; set; }

    }
}
