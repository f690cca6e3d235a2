// OrderMissedViewEntity of the purchase order tool: copied from projects/jalrero.OrderPrint/DbEntity/ViewEntity/OrderMissedViewEntity.cs (the same class of another order tool) and fitted to this tool.
namespace jalrero.CaiGouDan.DbEntity.ViewEntity
{
    /// <summary>
    /// Print time and print index are kept as strings.
    /// </summary>
    public class OrderMissedViewEntity
    {
        /// <summary>
        /// 打印时间
        /// </summary>
        public string printTime
        {
            get;
            set;
        }
        /// <summary>
        /// 打印索引号
        /// </summary>
        public string printIndex
        {
            get;
            set;
        }
    }
}
