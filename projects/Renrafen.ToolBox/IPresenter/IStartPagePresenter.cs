/*
 * Declares the start-page presenter, which exposes a user control and handles tool clicks, shop
 * actions keyed by shop id, an express query by user name, and settle-accounts actions.
 */
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface IStartPagePresenter : IPresenterBase
    {
        UserControl StartPageView { get; }

        void InitialStartPageView();

        void OnToolsClick(string toolCode, string toolName);

        /// <summary>
        /// Unlike OnToolsClick, this takes a parameter array instead of a tool name.
        /// </summary>
        void OnToolClick(string toolCode, string[] parms);

        void OnOrderShop(int shopId);

        void OnRefreshBaseData(int shopId);

        bool AddNewShop();

        bool AddNewShopBySys(int[] sysIds);

        void OnViewShop(int shopId);

        void OnDelShop(int shopId);//删除本地店铺

        void OnExpressQuery(string ssUserName);

        void SettleAccounts();

        bool SettleAccountsMessage();
    }
}
