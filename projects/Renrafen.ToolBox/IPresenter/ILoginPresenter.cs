/*
 * Declares a login presenter with a form-based login that returns a bool, plus login and web-site
 * actions.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using System.Windows.Forms;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface ILoginPresenter : IPresenterBase
    {
        bool LoginUseForm();

        void OnLogin();

        void OnWebSite();
    }
}
