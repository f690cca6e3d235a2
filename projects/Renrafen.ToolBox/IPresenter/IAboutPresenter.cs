/*
 * Declares a presenter whose single entry point is Start.
 */
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface IAboutPresenter : IPresenterBase
    {
        void Start();
    }
}
