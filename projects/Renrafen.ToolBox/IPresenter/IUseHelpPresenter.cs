/*
 * Declares a presenter that exposes a help user control and a method to initialize it.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
namespace Renrafen.ToolBox.IPresenter
{
    /// <summary>
    /// 使用帮助
    /// </summary>
    internal interface IUseHelpPresenter : IPresenterBase
    {
        UserControl UseHelpView { get; }

        void InitHelpView();
    }
}
