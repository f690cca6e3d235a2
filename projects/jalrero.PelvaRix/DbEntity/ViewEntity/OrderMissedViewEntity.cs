namespace jalrero.PelvaRix.DbEntity.ViewEntity
{
    /// <summary>
    /// 订单缺失查询时返回信息实体
    /// </summary>
    public class OrderMissedViewEntity
    {
        /// <summary>
        /// 打印时间
        /// </summary>
        public string printTime { get; set; }

        /// <summary>
        /// 打印序号
        /// </summary>
        public string printIndex { get; set; }
    }
}
