/*
 * Forwards the batch edit tool window's initialize, open and close calls to a presenter. The
 * presenter is fetched from ObjectGetter on first use unless one was assigned through the
 * property. The view passes itself to the initialize and close handlers.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.BatchEdit.IPresenter;

namespace jalrero.BatchEdit.View
{
    /// <summary>
    /// 批量修改工具界面类
    /// </summary>
    public class ToolView : ToolViewBase
    {
        /// <summary>
        /// 批量修改工具业务逻辑对象
        /// </summary>
        private IToolPresenter _toolPresenter;

        /// <summary>
        /// 批量修改工具构造函数
        /// </summary>
        public ToolView()
            :base()
        {
        }

        /// <summary>
        /// 获取或设置批量修改工具业务逻辑对象
        /// </summary>
        public IToolPresenter ToolPresenter
        {
            get
            {
                // A null field, including one set to null through the setter, causes a fresh
                // lookup on the next read.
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
        /// 获取与软件基础数据表有关的数据="",表示完整加载；
        /// 若为null,表示不用加载
        /// 在获取时,必须先加载这些数据,以保证是最新的基础数据
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">工具所需的基础数据类型列表</param>
        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {   
            // The presenter fills the out list of base data types, and the view adds nothing to
            // it.
            ToolPresenter.OnInitialTool(out needUpdateBaseDataTypeList, this);
        }

        /// <summary>
        /// 打开工具界面类
        /// </summary>
        public override void OpenTool()
        {
            ToolPresenter.OnOpenTool();
        }

        /// <summary>
        /// 关闭工具
        /// </summary>
        /// <param name="beforeAppExit">若是当前pc机程序退出前关闭工具，则为True，否则为false</param>
        /// <param name="cancelClose">是否取消关闭工具。true表示取消，false表示关闭。</param>
        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            // The parms array is not forwarded: only the exit flag and the view reach the
            // presenter, which sets cancelClose.
            ToolPresenter.OnCloseTool(beforeAppExit, out cancelClose, this);
        }
    }
}
