/*
 * Declares a presenter that exposes a user control, initializes it, and returns a string from
 * NestUrl.
 */
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface ISettleAccountsPresenter : IPresenterBase
    {
        UserControl SettleAccountsView { get; }

        void InitSettleAccountsView();

        void AddSetLatticePoint();

        string NestUrl();
    }
}
