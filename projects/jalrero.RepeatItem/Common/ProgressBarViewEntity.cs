// Progress of the check and of the deletion, handed from the services to the progress views.
namespace jalrero.RepeatItem.Common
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
        /// 已找到的重复组数
        /// </summary>
        public int repeatValue { get; set; }

        /// <summary>
        /// 进度详细信息
        /// </summary>
        public string ProgressInfo { get; set; }
    }

    /// <summary>
    /// 进度变化
    /// </summary>
    public delegate void ProgressChangedEventHandler(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// 重复商品检测完成（已检测的商品数）
    /// </summary>
    public delegate void RepeatCheckCompletedEventHandler(int checkedCount);

    /// <summary>
    /// 重复商品删除完成（已删除的商品数）
    /// </summary>
    public delegate void DeleteRepeatProductCompletedEventHandler(int repeatCount);
}
