/*
 * Declares the settings view: ShowUseDialog receives the SetViewEntity to display, and the
 * presenter is held on the view.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// 系统设置窗口接口，L4
    /// </summary>
    interface ISetView : IViewBase
    {
        void ShowUseDialog(SetViewEntity setViewEntity);
        /// <summary>
        /// 系统设置窗口的Presenter
        /// </summary>
        ISetPresenter Presenter
        {
            get;
            set;
        }

    }
}
