using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.BatchEdit.IPresenter
{
    /// <summary>
    /// Presenter bound to the host application's tool lifecycle: initial load, opening by the user
    /// and closing.
    /// </summary>
    public interface IToolPresenter:IPresenterBase
    {
        /// <summary>
        /// 当系统关闭工具时，判断是否终止
        /// </summary>
        /// <param name="beforeAppExit"></param>
        /// <param name="cancelClose"></param>
        void OnCloseTool(bool beforeAppExit, out bool cancelClose,ToolViewBase toolView);

        /// <summary>
        /// 当系统打开工具时
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList"></param>
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList,ToolViewBase toolView);

        /// <summary>
        /// 当用户打开工具时
        /// </summary>
        void OnOpenTool();
    }
}
