/*
 * Tool entry point that passes the host's initialise, open and close calls to an IToolPresenter,
 * handing itself over where the presenter needs the view. CloseTool lets the presenter set
 * cancelClose and does not pass its extra string parameters on.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using jalrero.BBOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;

namespace jalrero.BBOrderPrint.View
{
    public partial class ToolView : ToolViewBase
    {
        /// <summary>
        /// 表示:Presenter层实例
        /// </summary>
        IToolPresenter _toolPresenter;
        /// <summary>
        /// 表示:工具方法提供接口
        /// </summary>
        public IToolPresenter ToolPresenter
        {
            get
            {
                // Lazy creation: the first read without an assigned presenter gets one from
                // ObjectGetter and caches it; setting null makes the next read create a fresh one.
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

        public ToolView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 接口方法实现:初始化工具
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList"></param>
        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            //调用处理类中相应方法
            ToolPresenter.OnInitialTool(out needUpdateBaseDataTypeList, this);
        }

        /// <summary>
        /// 接口方法实现:打开工具
        /// </summary>
        public override void OpenTool()
        {
            //调用处理类中相应方法
            ToolPresenter.OnOpenTool();
        }

        /// <summary>
        /// 接口方法实现:关闭工具
        /// </summary>
        /// <param name="beforeAppExit"></param>
        /// <param name="cancelClose"></param>
        /// <param name="parms"></param>
        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            //调用处理类中相应方法
            ToolPresenter.OnCloseTool(beforeAppExit, out cancelClose, this);
        }
    }
}
