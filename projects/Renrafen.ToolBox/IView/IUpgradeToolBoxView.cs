/*
 * Declares the upgrade prompt view, whose dialog returns a bool result.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IView
{
    interface IUpgradeToolBoxView : IViewBase
    {
        bool ShowUseDialog();
    }
}
