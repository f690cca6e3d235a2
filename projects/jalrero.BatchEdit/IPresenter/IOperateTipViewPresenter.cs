using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.BatchEdit.IPresenter
{
    /// <summary>
    /// Presenter for the tip shown after a step ends, letting the user start over or go on.
    /// </summary>
    public interface IOperateTipViewPresenter : IPresenterBase
    { 
        /// <summary>
        /// 显示视图
        /// </summary>
        /// <param name="task"></param>
        void ShowView(Sp_task task);

        /// <summary>
        /// 开始新任务(回到第一步)
        /// </summary>
        void StartNewTask();

        /// <summary>
        /// 开始下一步操作
        /// </summary>
        void StartNextStep();

    }
}
