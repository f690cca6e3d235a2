/*
 * Adapts the host's tool lifecycle to a presenter: the first open, reopening an existing tool and
 * closing are each forwarded to an IToolPresenter. The presenter is resolved from ObjectGetter on
 * first use unless one was assigned earlier. On first open and on close, the view passes itself to
 * the presenter.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen;
using jalrero.Controls;
using jalrero.CreateVideo.IPresenter;

namespace jalrero.CreateVideo.View
{
    public class ToolView : ToolViewBase
    {
        /// <summary>
        /// Stays null until the setter assigns it or the getter first resolves it.
        /// </summary>
        private IToolPresenter _toolPresenter;

        public ToolView()
        {
        }

        /// <summary>
        /// 工具Presenter
        /// </summary>
        /// <value>The tool presenter.</value>
        public IToolPresenter ToolPresenter
        {
            get
            {
                // A presenter assigned through the setter is kept and never replaced. If
                // resolution yields null, it is attempted again on the next access.
                if (_toolPresenter == null)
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

        #region public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        /// <summary>
        /// 当工具第一次打开时调用,工具需要在此返回需要更新的基础基础数据列表
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">需要更新的基础数据列表</param>
        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            // The presenter fills the list of base data types to refresh.
            ToolPresenter.OnInitialTool(out needUpdateBaseDataTypeList, this);
        }
        #endregion

        #region public override void OpenTool()
        /// <summary>
        /// 当工具已经存在该方法被调用
        /// </summary>
        public override void OpenTool()
        {
            ToolPresenter.OnOpenTool();
        }
        #endregion

        #region public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        /// <summary>
        /// 用于关闭该工具
        /// </summary>
        /// <param name="beforeAppExit">如果为true则表明是在程序退出前进行调用，则此时工具不能进行弹出对话框等操作
        /// 不为true时出现问题由工具自身处理</param>
        /// <param name="cancelClose">设置为true则是不希望该工具被关闭</param>
        /// <param name="parms">传递额外的参数</param>
        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            // The presenter decides cancelClose. The extra parms are not passed on.
            ToolPresenter.OnCloseTool(beforeAppExit, out cancelClose, this);
        }
        #endregion
    }
}
