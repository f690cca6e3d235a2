namespace jalrero.BatchDelete.Common.DbEntity
{
    /// <summary>
    /// 删除结束视图对象
    /// </summary>
    public class DeleteItemEndViewEntity
    {
        /// <summary>
        /// 总记录数
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 成功记录数
        /// </summary>
        public int SuccessCount { get; set; }

        /// <summary>
        /// 失败记录数
        /// </summary>
        public int FailCount { get; set; }
    }
}
