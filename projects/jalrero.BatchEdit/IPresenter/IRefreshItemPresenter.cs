/*
 * Presenter contract, built on IPresenterBase, exposing one Start call that takes only a task id.
 */
using Renrafen.ToolBox.Common;

namespace jalrero.BatchEdit.IPresenter
{
    public interface IRefreshItemPresenter : IPresenterBase
    {
        /// <summary>
        /// 开始任务
        /// </summary>
        /// <param name="taskId"></param>
        void Start(int taskId);
    }
}
