// OrderMissedViewEntity: this tool's copy of the order entity, written after the PDD tool's (part 173); no part of this tool holds it.
namespace jalrero.SnOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// Print time and index are both kept as text for display.
    /// </summary>
    public class OrderMissedViewEntity
    {
        /// <summary>
        /// 打印时间
        /// </summary>
        public string printTime { get; set; }

        /// <summary>
        /// 打印索引
        /// </summary>
        public string printIndex { get; set; }
    }
}
