// Stand-in for the Taobao open-platform client SDK (Top.Api): the domain types that the Taobao/Tmall/Paipai order tool
// (jalrero.OrderPrint) uses and the other files of this folder lack; written from its callers (the members the built files read so far).
using System.Collections.Generic;

namespace Top.Api.Domain
{
    /// <summary>商品SKU（订单工具保存SKU简称时读取其属性名称）</summary>
    public class Sku
    {
        /// <summary>SKU属性名称，如 "1627207:28341:颜色:黑色"</summary>
        public string PropertiesName { get; set; }
    }

    /// <summary>交易（订单）</summary>
    public class Trade
    {
        /// <summary>交易编号</summary>
        public long Tid { get; set; }

        /// <summary>交易状态，如 WAIT_SELLER_SEND_GOODS、WAIT_BUYER_CONFIRM_GOODS、TRADE_FINISHED、TRADE_CLOSED</summary>
        public string Status { get; set; }

        /// <summary>子订单</summary>
        public List<Order> Orders { get; set; }
    }

    /// <summary>子订单</summary>
    public class Order
    {
        /// <summary>子订单编号</summary>
        public long Oid { get; set; }

        /// <summary>退款状态，如 NO_REFUND、WAIT_SELLER_AGREE、SUCCESS</summary>
        public string RefundStatus { get; set; }
    }
}
