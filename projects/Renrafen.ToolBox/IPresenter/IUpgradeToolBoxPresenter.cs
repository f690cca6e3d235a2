/*
 * Declares a presenter whose Start returns a bool result.
 */
using Renrafen.ToolBox.Common;
namespace Renrafen.ToolBox.IPresenter
{
    internal  interface IUpgradeToolBoxPresenter : IPresenterBase
    {
        bool Start();
    }
}
