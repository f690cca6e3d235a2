// OrderMissedViewEntity: this tool's copy of the Pinduoduo tool's entity of the same name (part 173); the Mengtui tool was made from that tool and its parts hold none.
namespace jalrero.VPHOrderPrint.DbEntity.ViewEntity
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
