/*
 * Tool entry for the start page: the start page presenter from ObjectGetter initialises its view,
 * which is then displayed; no base data is listed and closing is never cancelled.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Presenter
{
    class ToolPresenter_StartPage : IToolPresenter_StartPage
    {
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            needUpdateBaseDataTypeList = null;
        }

        public void OnOpenTool(ToolViewBase toolView)
        {
            IStartPagePresenter startPagePresenter = ObjectGetter.GetPresenter<IStartPagePresenter>();
            // Initialisation runs before display on every open.
            startPagePresenter.InitialStartPageView();
            toolView.DisplayView(startPagePresenter.StartPageView);
        }

        public void OnCloseTool(out bool cancelClose)
        {
            cancelClose = false;
        }
    }
}
