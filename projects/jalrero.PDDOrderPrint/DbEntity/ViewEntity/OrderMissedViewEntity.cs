namespace jalrero.PDDOrderPrint.DbEntity.ViewEntity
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
