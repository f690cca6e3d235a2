// OrderMissedViewEntity: the Amazon tool's own copy of the order tools' OrderMissedViewEntity (no Amazon part holds it), copied from the Taobao tool's (part 108).
namespace jalrero.AmazonOrderPrint.DbEntity.ViewEntity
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
