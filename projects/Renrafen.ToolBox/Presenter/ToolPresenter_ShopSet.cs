/*
 * Tool entry for shop settings: it gets the shop set presenter from ObjectGetter, initialises that
 * presenter's view and then displays it, and closing is never cancelled.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Presenter
{
    class ToolPresenter_ShopSet : IToolPresenter_ShopSet
    {
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            // Reports null, so no base data types are listed for this tool.
            needUpdateBaseDataTypeList = null;
        }

        public void OnOpenTool(ToolViewBase toolView)
        {
            IShopSetPresenter shopSetPresenter = ObjectGetter.GetPresenter<IShopSetPresenter>();
            shopSetPresenter.InitialView();
            toolView.DisplayView(shopSetPresenter.ShopSetView);
        }

        public void OnCloseTool(out bool cancelClose)
        {
            cancelClose = false;
        }
    }
}
