/*
 * Declares three tool hooks. OnInitialTool outputs base-data types needing update, OnOpenTool
 * takes the view, and OnCloseTool outputs a cancel flag.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface IToolPresenter_UseHelp : IPresenterBase
    {
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList);

        void OnOpenTool(ToolViewBase toolView);

        void OnCloseTool(out bool cancelClose);
    }
}
