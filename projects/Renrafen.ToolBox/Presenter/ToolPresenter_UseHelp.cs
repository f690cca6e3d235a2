/*
 * Tool entry for the help page: no base data is listed, the help view is initialised through its
 * presenter and then displayed, and closing always goes ahead.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Presenter
{
    class ToolPresenter_UseHelp : IToolPresenter_UseHelp
    {
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            needUpdateBaseDataTypeList = null;
        }

        public void OnOpenTool(ToolViewBase toolView)
        {
            IUseHelpPresenter helpPresenter = ObjectGetter.GetPresenter<IUseHelpPresenter>();
            // Runs on every open, so the view is reinitialised each time the tool opens.
            helpPresenter.InitHelpView();
            toolView.DisplayView(helpPresenter.UseHelpView);
        }

        public void OnCloseTool(out bool cancelClose)
        {
            cancelClose = false;
        }
    }
}
