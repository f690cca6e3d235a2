// ToolView: the type the shell creates for this tool (the first type deriving directly from ToolViewBase). No part of this tool holds it or
// a tool presenter, so, as the BatchDelete tool's ToolView does for its tool, it opens the tool's database (Tool/YOUZORDER/DB/nsdata.db with
// its tables, CommonData.Initial) and shows the order list through the tool's own OrderListPresenter (Start).
using System.Collections.Generic;
using System.IO;
using jalrero.YZOrderPrint.Common;
using jalrero.YZOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.YZOrderPrint.View
{
    /// <summary>
    /// 有赞订单工具界面：外壳程序打开工具时创建它
    /// </summary>
    public class ToolView : ToolViewBase
    {
        private IOrderListPresenter _orderListPresenter;

        public ToolView()
            : base()
        {
        }

        /// <summary>
        /// 初始化工具：工具数据库及其表，订单模块的公共数据
        /// </summary>
        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            string dbFile = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ToolView).Assembly.Location), "DB"), "nsdata.db");
            CommonData.Initial(this, "Data Source=" + dbFile + ";Pooling=true;FailIfMissing=false");
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.AreaData);
        }

        /// <summary>
        /// 打开工具：显示订单列表
        /// </summary>
        public override void OpenTool()
        {
            if (_orderListPresenter == null)
            {
                _orderListPresenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
            }
            _orderListPresenter.Start();
        }

        /// <summary>
        /// 关闭工具
        /// </summary>
        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            cancelClose = false;
            if (_orderListPresenter != null)
            {
                _orderListPresenter.Dispose();
                _orderListPresenter = null;
            }
        }
    }
}
