// ToolPresenter: the start of the Suning order tool (no Suning part holds it): it opens the tool's SQLite database DB/nsdata.db beside the
// assembly, runs the tool's own database upgrade and first rows (ToolService, part 182), registers the connection for the Daos (CommonData)
// and opens the order list through its presenter, as the KS tool's ToolPresenter (part 222) does for its tool.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;

namespace jalrero.SnOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        private readonly IToolService _service;

        public ToolPresenter(IToolService service)
        {
            _service = service;
        }

        /// <summary>
        /// 加载工具时执行的操作
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            SysHelper.DbType = DbTypeEnum.SQLite;
            string dbFile = Path.Combine(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "DB"), "nsdata.db");
            string connString = "Data Source=" + dbFile + ";Version=3;Pooling=true;FailIfMissing=false";
            CommonData.Initial(toolView, connString);
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, connString, _service.GetUpdateSql());
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.AreaData);
            _service.StartUpdateBaseData();
            _service.InsertColumnPrintCount();
            _service.InsertPrintCount();
            _service.InsertOrderFiled();
            _service.UpdateSqlofbill_order_index();
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("SnOrderPrint", "bill_column", "logisticsNoCountAdd", "false")))
            {
                _service.UpdateSqlofLogisticsNoCount();
                ToolServer.ConfigData.SetUserConfig("SnOrderPrint", "bill_column", "logisticsNoCountAdd", "true");
            }
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("SnOrderPrint", "Version", "exportField", "false")))
            {
                _service.InsertBaseDateForExportField();
                ToolServer.ConfigData.SetUserConfig("SnOrderPrint", "Version", "exportField", "true");
            }
        }

        /// <summary>
        /// 打开工具：显示订单列表
        /// </summary>
        public void OnOpenTool()
        {
            ObjectGetter.GetPresenter<IOrderListPresenter>().Start();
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
            }
        }
    }
}
