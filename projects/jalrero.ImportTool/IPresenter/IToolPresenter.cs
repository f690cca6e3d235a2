using System.Collections.Generic;
using Renrafen.ToolBox.Tool;

namespace jalrero.ImportTool.IPresenter
{
    /// <summary>
    /// 工具入口Presenter接口：工具界面的初始化、打开、关闭交由它处理
    /// </summary>
    public interface IToolPresenter
    {
        /// <summary>
        /// 初始化工具（工具数据库及需更新的基础数据）
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">需要更新的基础数据类型</param>
        /// <param name="toolView">工具界面</param>
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);

        /// <summary>
        /// 打开工具
        /// </summary>
        void OnOpenTool();

        /// <summary>
        /// 关闭工具
        /// </summary>
        /// <param name="beforeAppExit">是否在程序关闭时调用</param>
        /// <param name="cancelClose">为true时取消关闭</param>
        /// <param name="toolView">工具界面</param>
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
    }
}
