namespace jalrero.ImportTool.IPresenter
{
    /// <summary>
    /// 选择数据包Presenter接口：选择文件、店铺后依次导入、分类、转换
    /// </summary>
    public interface ISelectImportPackagePresenter
    {
        /// <summary>
        /// 打开选择数据包窗口
        /// </summary>
        void Start(int id);

        /// <summary>
        /// 检查选择的数据包文件
        /// </summary>
        bool OnCheckFile(string fileName);

        /// <summary>
        /// 下一步：创建导入任务并导入
        /// </summary>
        void OnNextStep(string csvfilePath, string picfilePath, int shopId);

        /// <summary>
        /// 新增店铺
        /// </summary>
        void CreateNewShop();

        /// <summary>
        /// 分类结果的下一步
        /// </summary>
        void TransSortResultNext();

        /// <summary>
        /// 终止导入
        /// </summary>
        void StopImport();

        /// <summary>
        /// 终止分类
        /// </summary>
        void StopTransSort();

        /// <summary>
        /// 关闭分类结果
        /// </summary>
        void StopTransSortResult();

        /// <summary>
        /// 终止转换
        /// </summary>
        void StopTransDetail();

        /// <summary>
        /// 释放界面
        /// </summary>
        void Dispose();
    }
}
