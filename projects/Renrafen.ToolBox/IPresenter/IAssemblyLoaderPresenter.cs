/*
 * Declares a presenter that tells whether a tool code is loaded and returns that tool's view.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface IAssemblyLoaderPresenter : IPresenterBase
    {
        bool IsLoaded(string toolCode);

        ToolViewBase GetToolView(string toolCode);
    }
}
