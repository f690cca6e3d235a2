namespace jalrero.BatchDelete.Common.DbEntity
{
    /// <summary>
    /// 进度条视图实体
    /// </summary>
    public class ProgressBarViewEntity
    {
        /// <summary>
        /// 任务信息
        /// </summary>
        public string TaskInfo { get; set; }

        /// <summary>
        /// 最大值
        /// </summary>
        public int MaxValue { get; set; }

        /// <summary>
        /// 当前值
        /// </summary>
        public int CurValue { get; set; }

        /// <summary>
        /// 进度详细信息
        /// </summary>
        public string ProgressInfo { get; set; }
    }
}
