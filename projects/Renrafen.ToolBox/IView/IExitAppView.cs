/*
 * Declares the exit view: ShowUseDialog takes an ExitAppViewEntity and returns one as its result.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView
{
    interface IExitAppView:IViewBase
    {
        /// <summary>
        /// 显示并返回对话框
        /// </summary>
        ExitAppViewEntity ShowUseDialog(ExitAppViewEntity viewEntity);
    }
}
