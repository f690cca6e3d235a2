/*
 * Maps the order-status reply. GetOrderStatusNewResponse holds an OrderStatusGetResponse under
 * order_status_get_response, which in turn lists one OrderStatusList entry per order.
 * GetOrderStatusNewRequest sets Body to the raw reply text after deserializing. Every value stays
 * a string, so callers compare status codes as text.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA
{
    #region 订单状态查询

    public class GetOrderStatusNewResponse : BaseResponse
    {
        private OrderStatusGetResponse response;
        [JsonProperty("order_status_get_response")]
        public OrderStatusGetResponse Response
        {
            get { return response; }
            set { response = value; }
        }

        /// <summary>
        /// 返回json
        /// </summary>
        private string body;

        /// <summary>
        /// 返回json
        /// </summary>
        public string Body
        {
            get { return body; }
            set { body = value; }
        }
    }

    public class OrderStatusGetResponse
    {
        /// <summary>
        /// Each element carries one order's number, order status and after-sale status.
        /// </summary>
        private IList<OrderStatusList> orderStatusList;
        [JsonProperty("order_status_list")]
        public IList<OrderStatusList> OrderStatusList
        {
            get { return orderStatusList; }
            set { orderStatusList = value; }
        }
    }

    public class OrderStatusList
    {
        private string order_sn;
        /// <summary>
        /// 订单编号
        /// </summary>
        [JsonProperty("order_sn")]
        public string Order_Sn
        {
            get { return order_sn; }
            set { order_sn = value; }
        }

        private string order_status;
        /// <summary>
        /// 订单状态， 1 正常订单，5 订单已支付，待成团，8 订单已完成，10 订单已取消
        /// </summary>
        [JsonProperty("order_status")]
        public string Order_Status
        {
            get { return order_status; }
            set { order_status = value; }
        }

        /// <summary>
        /// The value is stored exactly as received and is not checked against the listed codes, so
        /// an unknown code passes through unchanged.
        /// </summary>
        private string refund_status;
        /// <summary>
        /// 售后状态，o表示未发起售后，1买家申请退款，待商家处理，2退款成功，3退款关闭，5买家已退货，待商家处理，6退货退款成功，7买家撤销售后申请 
        /// </summary>
        [JsonProperty("refund_status")]
        public string Refund_Status
        {
            get { return refund_status; }
            set { refund_status = value; }
        }
    }
    #endregion
}
