using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
namespace Renrafen.ToolBox.IPresenter
{
    /// <summary>
    /// 查看分享的工具
    /// </summary>
    internal interface IToolPresenter_ViewTool : IPresenterBase
    {
        /// <summary>
        /// Initialize reports which base-data types need updating, and close reports through
        /// cancelClose whether closing should stop.
        /// </summary>
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList);

        void OnOpenTool(ToolViewBase toolView);

        void OnCloseTool(out bool cancelClose);
    }
}
