/*
 * Declares the help view, which has one InitHelpView entry point and no presenter property.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// 使用说明、新手指南窗口，L4
    /// </summary>
    interface IUseHelpView : IViewBase
    {
        void InitHelpView();
    }
}
