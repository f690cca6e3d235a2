namespace jalrero.ImportTool.IPresenter
{
    /// <summary>
    /// 导入完成Presenter接口
    /// </summary>
    public interface IImportFinishedPresenter
    {
        /// <summary>
        /// 显示导入结果
        /// </summary>
        /// <param name="taskId">任务ID</param>
        /// <param name="totalCount">商品总数</param>
        /// <param name="successCount">成功数</param>
        void Start(int taskId, int totalCount, int successCount);

        /// <summary>
        /// 立即上传
        /// </summary>
        void ImportNow();

        /// <summary>
        /// 稍后上传（回到任务列表）
        /// </summary>
        void ImportLater();

        /// <summary>
        /// 释放界面
        /// </summary>
        void Dispose();
    }
}
