/*
 * Holds the reply to an order-detail query, where XmlSerializer fills Info as an OrderDetailInfo
 * from the data element.
 */
using TaltaRen.Domain.Order;
using System.Xml.Serialization;

namespace TaltaRen.Response.Order
{
    /// <summary>
    /// 订单详情接口响应
    /// </summary>
    public class OrderDetailGetResponse : MResponse
    {
        private OrderDetailInfo info;
        [XmlElement("data")]
        public OrderDetailInfo Info
        {
            get { return info; }
            set { this.info = value; }
        }
    }
}
