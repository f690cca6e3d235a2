// OrderListSearchConditionEntity: the conditions of the order list's query (OrderListView → OrderListPresenter → OrderListDao), after the
// Kuaishou and Mengtui tools' entity of the same name, with the conditions this tool's list offers (no part of this tool holds it).
namespace jalrero.BRINERENOrderPrint.DbEntity.ViewEntity
{
    public class OrderListSearchConditionEntity
    {
        /// <summary>网店（0：全部网店）</summary>
        public int shopId { get; set; }

        /// <summary>订单状态，分号分隔（-1：全部）</summary>
        public string orderState { get; set; }

        /// <summary>打印状态：-1 全部，0 快递单发货单都未打印，1 快递单已打印，2 发货单已打印</summary>
        public int printState { get; set; }

        /// <summary>近几天下单（-1：不限）</summary>
        public int orderTimeValue { get; set; }

        /// <summary>备注：0 全部，1 有卖家备注，2 无卖家备注</summary>
        public int remarkState { get; set; }

        /// <summary>查询字段：OrderCode、Receiver、LogisticsNo、ReceiverPhone，其他为模糊查询</summary>
        public string infoName { get; set; }

        public string keyWord { get; set; }

        public int pageNum { get; set; }

        public int pageSize { get; set; }
    }
}
