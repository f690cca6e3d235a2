using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Import.ViewEntity;

namespace Renrafen.Tool.ComModule.Import.IPresenter
{
    /// <summary>
    /// 导入报送包Presenter接口
    /// </summary>
    public interface IImportPackagePresenter : ICommonPresenterBase, IPresenterBase
    {
        /// <summary>
        /// 开始导入报送包
        /// </summary>
        /// <param name="taskId">sp_task表ID，即任务ID</param>
        void Start(int taskId);

        /// <summary>
        /// 终止导入报送包
        /// </summary>
        void Stop();

        /// <summary>
        /// 释放导入报送包任务
        /// </summary>
        void Dispose();

        /// <summary>
        /// 获取显示视图
        /// </summary>
        UserControl DisplayView { get; }

        /// <summary>
        /// 当导入报送包完成时，触发该事件
        /// </summary>
        event ImportFinished ImportPackageFinished;
    }

    /// <summary>
    /// 当任务完成时，触发该委托
    /// </summary>
    /// <param name="taskId">sp_task表ID，即任务ID</param>
    public delegate void ImportFinished(int taskId);
}
