/*
 * Declares the progress dialog for tool base-data updates, with the same members as
 * ISysBaseDataView except for its IToolBaseDataPresenter type. Open it with
 * InitialAndShowUseDialog, report progress through SetCurProgressInfo, and finish with CloseView.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using System;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// 工具基础数据更新窗体，L4
    /// </summary>
    interface IToolBaseDataView : IViewBase
    {
        IToolBaseDataPresenter Presenter
        {
            get;
            set;
        }

        void InitialAndShowUseDialog(string taskInfo);
        /// <summary>
        /// 设置当前任务的进度条信息
        /// </summary>
        /// <param name="curProgressInfo">进度条上的文本信息</param>
        /// <param name="maxValueForMainBar">主进度条任务的进度条最大值</param>
        /// <param name="curValueForMainBar">主进度条任务的进度条当前值</param>
        /// <param name="maxValueForCurTaskInfo">当前任务的进度条最大值</param>
        /// <param name="curValueForCurTaskInfo">当前任务的进度条当前值</param>
        /// <param name="taskInfo">当前任务的详细信息</param>
        void SetCurProgressInfo(String curProgressInfo, int maxValueForMainBar, int curValueForMainBar,
            int maxValueForCurTaskInfo, int curValueForCurTaskInfo, String taskInfo);
        /// <summary>
        /// Ends the dialog; progress updates sent after this call have no open dialog to show them.
        /// </summary>
        void CloseView();
    }
}
