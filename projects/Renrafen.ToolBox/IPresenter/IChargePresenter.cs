/*
 * Declares presenter actions for showing an order view, opening or getting a shop's order URL, and
 * checking for a higher version.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface IChargePresenter : IPresenterBase
    {
        void ShowOrderView(ChargeViewEntity chargeViewEntity);

        void OnOpenOrderUrl(int shopId);

        string GetOrderUrl(int shopId);

        bool NeedOrderHighVer(string funCode, string funName,bool showOrderWindow);
    }
}
