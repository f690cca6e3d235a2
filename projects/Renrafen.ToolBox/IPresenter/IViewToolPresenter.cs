/*
 * Declares a presenter with a view control, started by tool code, that handles open and suggest
 * actions for a tool.
 */
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface IViewToolPresenter : IPresenterBase
    {
        UserControl View { get; }

        void Start(string toolCode);

        void OnOpenTool(string toolCode, string toolName);

        void OnSuggest(string toolCode, string toolName);
    }
}
