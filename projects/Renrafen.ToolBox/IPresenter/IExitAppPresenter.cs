/*
 * Declares a presenter whose Start returns an int result.
 */
using Renrafen.ToolBox.Common;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface IExitAppPresenter : IPresenterBase
    {
        int Start();
    }
}
