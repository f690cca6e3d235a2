/*
 * Tool entry that shows the details of a tool, taking the tool code from the first argument of the
 * tool view; no base data is listed and closing is never cancelled.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Presenter
{
    class ToolPresenter_ViewTool : IToolPresenter_ViewTool
    {
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            needUpdateBaseDataTypeList = null;
        }

        public void OnOpenTool(ToolViewBase toolView)
        {
            IViewToolPresenter viewToolPresenter = ObjectGetter.GetPresenter<IViewToolPresenter>();

            // With no arguments, Start is skipped and the view is displayed without a new Start
            // call.
            if (toolView.Args != null && toolView.Args.Length > 0)
            {
                viewToolPresenter.Start(toolView.Args[0]);
            }
            toolView.DisplayView(viewToolPresenter.View);
        }

        public void OnCloseTool(out bool cancelClose)
        {
            cancelClose = false;
        }
    }
}
