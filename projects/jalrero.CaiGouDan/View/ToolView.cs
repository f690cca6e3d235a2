// ToolView: the type the shell creates for this tool (the first type deriving directly from ToolViewBase); no part of this tool holds it, so this one
// hands initialisation, opening and closing to the tool's ToolPresenter (part 211), as the Zhuanzhuan tool's ToolView does.
using System.Collections.Generic;
using jalrero.CaiGouDan.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.CaiGouDan.View
{
    /// <summary>
    /// 天猫采购单工具界面：外壳程序打开工具时创建它，初始化、打开、关闭交由工具入口Presenter处理
    /// </summary>
    public class ToolView : ToolViewBase
    {
        private IToolPresenter _toolPresenter;

        /// <summary>
        /// 获取工具入口Presenter（从容器中取得）
        /// </summary>
        public IToolPresenter ToolPresenter
        {
            get { return _toolPresenter ?? (_toolPresenter = ObjectGetter.GetPresenter<IToolPresenter>()); }
        }

        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            ToolPresenter.OnInitialTool(out needUpdateBaseDataTypeList, this);
        }

        public override void OpenTool()
        {
            ToolPresenter.OnOpenTool();
        }

        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            ToolPresenter.OnCloseTool(beforeAppExit, out cancelClose, this);
        }
    }
}
