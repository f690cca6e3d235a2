// ToolView: the type the shell creates for this tool (the first type deriving directly from ToolViewBase); no part of this tool holds it, so this one
// hands initialisation, opening and closing to the tool's ToolPresenter (IToolPresenter), as the Zhe800 tool's ToolView does.
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.CCJOrderPrint.IPresenter;

namespace jalrero.CCJOrderPrint.View
{
    /// <summary>
    /// 楚楚街订单工具界面：外壳程序打开工具时创建它，初始化、打开、关闭交由工具入口Presenter处理
    /// </summary>
    public class ToolView : ToolViewBase
    {
        /// <summary>
        /// 工具入口Presenter
        /// </summary>
        private IToolPresenter _toolPresenter;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ToolView()
            : base()
        {
        }

        /// <summary>
        /// 获取或设置工具入口Presenter（未设置时从容器中取得）
        /// </summary>
        public IToolPresenter ToolPresenter
        {
            get
            {
                if (null == _toolPresenter)
                {
                    _toolPresenter = ObjectGetter.GetPresenter<IToolPresenter>();
                }
                return _toolPresenter;
            }
            set
            {
                _toolPresenter = value;
            }
        }

        /// <summary>
        /// 初始化工具
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">工具所需的基础数据类型列表</param>
        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            ToolPresenter.OnInitialTool(out needUpdateBaseDataTypeList, this);
        }

        /// <summary>
        /// 打开工具
        /// </summary>
        public override void OpenTool()
        {
            ToolPresenter.OnOpenTool();
        }

        /// <summary>
        /// 关闭工具
        /// </summary>
        /// <param name="beforeAppExit">是否在程序关闭时调用</param>
        /// <param name="cancelClose">为true时取消关闭</param>
        /// <param name="parms">参数</param>
        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            ToolPresenter.OnCloseTool(beforeAppExit, out cancelClose, this);
        }
    }
}
