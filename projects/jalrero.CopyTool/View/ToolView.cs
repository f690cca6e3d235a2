// The tool's start view (no part holds it), written after jalrero.BatchDelete's: the shell creates it and hands initial/open/close to the tool's ToolPresenter.
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.CopyTool.IPresenter;

namespace jalrero.CopyTool.View
{
    /// <summary>
    /// 复制商品工具界面：外壳程序打开工具时创建它，初始化、打开、关闭交由工具入口Presenter处理
    /// </summary>
    public class ToolView : ToolViewBase
    {
        private IToolPresenter _toolPresenter;

        /// <summary>
        /// 工具入口Presenter（未设置时从容器中取得）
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
            set { _toolPresenter = value; }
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
