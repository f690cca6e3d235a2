namespace jalrero.ImportTool.IPresenter
{
    /// <summary>
    /// 导入任务列表Presenter接口：工具首页，列出未上传完的导入任务
    /// </summary>
    public interface ITaskListPresenter
    {
        /// <summary>
        /// 显示任务列表（没有任务时进入导入）
        /// </summary>
        void Start();

        /// <summary>
        /// 开始导入新的数据包
        /// </summary>
        void StartImport();

        /// <summary>
        /// 删除任务
        /// </summary>
        void DeleteTask(int taskId);

        /// <summary>
        /// 从任务的上传状态继续上传
        /// </summary>
        /// <param name="tId">任务ID</param>
        /// <param name="upStateId">任务的上传状态</param>
        void ExecUpload(int tId, string upStateId);

        /// <summary>
        /// 自动继续上传
        /// </summary>
        void AutoExecUpload();

        /// <summary>
        /// 打开导入帮助
        /// </summary>
        void LinkUse();

        /// <summary>
        /// 打开获取数据包帮助
        /// </summary>
        void GetImportPackage();

        /// <summary>
        /// 释放界面
        /// </summary>
        void Dispose();
    }
}
