// OrderMissedViewEntity: no part of this tool holds it; written after the Taobao order tool's OrderMissedViewEntity (projects/jalrero.OrderPrint/DbEntity/ViewEntity/OrderMissedViewEntity.cs), in this tool's namespace.
namespace jalrero.AliC2MOrderPrint.DbEntity.ViewEntity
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
