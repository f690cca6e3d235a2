namespace jalrero.ImportTool.IPresenter
{
    /// <summary>
    /// 无导入任务时的首页Presenter接口
    /// </summary>
    public interface INoDataPresenter
    {
        /// <summary>
        /// 显示界面
        /// </summary>
        void Start();

        /// <summary>
        /// 打开导入帮助
        /// </summary>
        void LinkUse();

        /// <summary>
        /// 打开获取数据包帮助
        /// </summary>
        void GetAndImportData();

        /// <summary>
        /// 导入数据包
        /// </summary>
        void OnNextImport();

        /// <summary>
        /// 释放界面
        /// </summary>
        void Dispose();
    }
}
