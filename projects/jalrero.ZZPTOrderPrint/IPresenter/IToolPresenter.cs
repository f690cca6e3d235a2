// IToolPresenter: the interface of the tool's ToolPresenter (part 162), which ToolView calls (no part of this tool holds it).
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;

namespace jalrero.ZZPTOrderPrint.IPresenter
{
    public interface IToolPresenter
    {
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
    }
}
