// IToolPresenter: the presenter interface of ToolPresenter, written from it and its caller ToolView (no part holds it).
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IToolPresenter
    {
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
    }
}
