// ToolView: the type the shell creates for this tool (the first type deriving directly from ToolViewBase); the tool has no start of its own, so this
// one opens the tool's database in its folder (DB/nsdata.sdf, where it makes the tables of its script and of the modules it ships, and ToolService adds its own) and shows the order list through OrderListPresenter,
// as the BatchDelete tool's ToolView does with its presenter.
using System.Collections.Generic;
using System.IO;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;

namespace jalrero.DYDDOrderPrint.View
{
    /// <summary>
    /// 抖音厂家代发订单工具界面：外壳程序打开工具时创建它
    /// </summary>
    public class ToolView : ToolViewBase
    {
        private IOrderListPresenter _orderListPresenter;

        /// <summary>
        /// 初始化工具：打开工具数据库
        /// </summary>
        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            string dbFile = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ToolView).Assembly.Location), "DB"), "nsdata.sdf");
            CommonData.Initial(this, "Data source=" + dbFile);
            // the tool's tables (its script) and those of the order modules it ships, as the Taobao tool's start makes them
            Session session = new Session(Renrafen.CommonUtil.DbTypeEnum.SqLite, CommonData.ConnString);
            Jalrero.OrderCommon.Common.ModuleTables.Apply(session, typeof(ToolView).Assembly, "dyddorder.sql");
            Jalrero.OrderCommon.Common.ModuleTables.Apply(session, typeof(Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao).Assembly, "logisticstmp.sql");
            Jalrero.OrderCommon.Common.ModuleTables.Apply(session, typeof(Jalrero.OrderCommon.DzmdInfo.Dao.LogisticsNoCountDao).Assembly, "dzmdinfo.sql");
            Jalrero.OrderCommon.Common.ModuleTables.Apply(session, typeof(Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao).Assembly, "deliverytmp.sql");
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            // the tables and columns that the tool's ToolService adds to those of its script
            IToolService toolService = ObjectGetter.GetService<IToolService>();
            toolService.AddTable();
            // the lists' columns and names (DFH 待回传订单列表, YFH 已回传订单列表), as the factory tools' start runs it
            toolService.UpdataBill_column();
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
        }

        /// <summary>
        /// 打开工具：显示订单列表
        /// </summary>
        public override void OpenTool()
        {
            _orderListPresenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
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
