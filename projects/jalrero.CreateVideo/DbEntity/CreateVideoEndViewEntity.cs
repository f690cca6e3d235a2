namespace jalrero.CreateVideo.DbEntity
{
    /// <summary>
    /// 生成（导出）视频的进度与结果：总数、成功数、失败数
    /// </summary>
    public class CreateVideoEndViewEntity
    {
        /// <summary>
        /// 总数
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 成功数
        /// </summary>
        public int SuccessCount { get; set; }

        /// <summary>
        /// 失败数
        /// </summary>
        public int FailCount { get; set; }
    }
}
