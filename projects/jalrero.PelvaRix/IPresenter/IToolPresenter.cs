// IToolPresenter: the interface of the tool's ToolPresenter, which its ToolView calls (no part of this tool holds either).
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;

namespace jalrero.PelvaRix.IPresenter
{
    public interface IToolPresenter
    {
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
    }
}
