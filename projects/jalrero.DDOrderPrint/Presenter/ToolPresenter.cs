// ToolPresenter: the start of the Dangdang order tool (no part of this tool holds it), after the JD and Mengtui tools' ToolPresenter (parts 142,
// 245): it opens the tool's SQLite database DB/nsdata.sdf beside the assembly (CommonData, its tables from DB/ddorder.sql) and the order modules'
// data, upgrades it through its ToolService (the upgrade script, the order columns and indexes, the list's and the export's added fields once
// each, the express-slip templates' base data in the background), then shows the order list through its OrderListPresenter.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DDOrderPrint.Common;
using jalrero.DDOrderPrint.IPresenter;
using jalrero.DDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.DDOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        private readonly IToolService _service;
        private IOrderListPresenter _orderListPresenter;

        public ToolPresenter(IToolService service)
        {
            _service = service;
        }

        /// <summary>
        /// 加载工具时执行的操作：工具数据库与订单模块的数据，升级工具数据库，需要更新物流公司与地区数据
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            string dbFile = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ToolPresenter).Assembly.Location), "DB"), "nsdata.sdf");
            string conn = "Data Source=" + dbFile + ";Pooling=true;FailIfMissing=false";
            CommonData.Initial(toolView, conn);
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, conn, _service.GetUpdateSql());
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.LogisticsCompany);
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.AreaData);
            _service.StartUpdateBaseData();
            _service.InsertOrderFiled();
            _service.UpdateSqlofLogisticsNoCount();
            _service.UpdateSqlofOrder();
            RunOnce("updateBaseDate10010", _service.updateBaseDate10010);
            RunOnce("InsertBaseData", _service.InsertBaseData);
            RunOnce("updateBaseDate10031", _service.updateBaseDate10031);
            RunOnce("updateBaseDate10032", _service.updateBaseDate10032);
            RunOnce("updateBaseDate10033", _service.InsertBaseData10033);
        }

        /// <summary>
        /// 只执行一次的升级（用户配置 DDOrderPrint/bill_column 下记着已执行）
        /// </summary>
        private static void RunOnce(string key, Action update)
        {
            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("DDOrderPrint", "bill_column", key, "false")))
            {
                return;
            }
            try
            {
                update();
                ToolServer.ConfigData.SetUserConfig("DDOrderPrint", "bill_column", key, "true");
            }
            catch (Exception ex)
            {
                Log.WriteLog("当当订单工具升级" + key + "失败", ex);
            }
        }

        /// <summary>
        /// 打开工具：显示订单列表
        /// </summary>
        public void OnOpenTool()
        {
            if (_orderListPresenter == null)
            {
                _orderListPresenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
            }
            _orderListPresenter.Start();
        }

        /// <summary>
        /// 关闭工具（程序退出时不再询问）
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;
            if (beforeAppExit || toolView.GetCurrentDisplayView() == null)
            {
                return;
            }
            string strQuestion = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            if (XtraMessageBox.Show(strQuestion, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                cancelClose = true;
                return;
            }
            if (_orderListPresenter != null)
            {
                _orderListPresenter.Dispose();
                _orderListPresenter = null;
            }
        }
    }
}
