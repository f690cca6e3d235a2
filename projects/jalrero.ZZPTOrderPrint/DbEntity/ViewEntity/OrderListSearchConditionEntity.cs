// OrderListSearchConditionEntity: the order list's query conditions, written after the Kuaishou tool's with the conditions this tool's list
// offers (no part of this tool holds it).
namespace jalrero.ZZPTOrderPrint.DbEntity.ViewEntity
{
    public class OrderListSearchConditionEntity
    {
        /// <summary>网店（0为全部）</summary>
        public int shopId { get; set; }

        /// <summary>订单状态（OrderStateEnum，-1为全部）</summary>
        public int orderState { get; set; }

        /// <summary>快递单打印状态（0未打印，1已打印，-1为全部）</summary>
        public int printState { get; set; }

        /// <summary>关键字：订单编号、买家、收货人、手机、运单号、商品名称、商家编码</summary>
        public string keyWord { get; set; }

        /// <summary>下单时间在最近几天内（-1为全部）</summary>
        public int orderTimeValue { get; set; }
    }
}
