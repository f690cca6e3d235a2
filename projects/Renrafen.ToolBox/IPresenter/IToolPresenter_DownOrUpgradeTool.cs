/*
 * Declares tool lifecycle hooks. Initialize reports the base-data types needing update, open takes
 * the view, and close can cancel itself through an out flag.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
namespace Renrafen.ToolBox.IPresenter
{
    /// <summary>
    /// 下载或更新服务器工具及其连带文件
    /// </summary>
    internal interface IToolPresenter_DownOrUpgradeTool : IPresenterBase
    {
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList);

        void OnOpenTool(ToolViewBase toolView);

        /// <summary>
        /// Adds beforeAppExit and the tool view, which the close hooks of the other tool presenters
        /// do not take.
        /// </summary>
        void OnCloseTool(bool beforeAppExit, ToolViewBase toolView, out bool cancelClose);
    }
}
