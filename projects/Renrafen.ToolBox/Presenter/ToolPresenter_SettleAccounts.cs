/*
 * Tool entry for settling accounts: it lists no base data, initialises the settle accounts view
 * through its presenter before displaying it, and never cancels closing.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Presenter
{
    class ToolPresenter_SettleAccounts : IToolPresenter_SettleAccounts
    {
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            needUpdateBaseDataTypeList = null;
        }

        public void OnOpenTool(ToolViewBase toolView)
        {
            ISettleAccountsPresenter settleAccountsPresenter = ObjectGetter.GetPresenter<ISettleAccountsPresenter>();
            // Initialisation runs before the view is handed to DisplayView.
            settleAccountsPresenter.InitSettleAccountsView();
            toolView.DisplayView(settleAccountsPresenter.SettleAccountsView);
        }


        public void OnCloseTool(out bool cancelClose)
        {
            cancelClose = false;
        }
    }
}
