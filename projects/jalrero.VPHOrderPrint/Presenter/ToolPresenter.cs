// ToolPresenter: the start of the Vipshop order tool (no part of this tool holds it), after the Mengtui tool's ToolPresenter (part 245), whose
// services this tool's copy: it opens the tool's SQLite database DB/nsdata.sdf beside the assembly, runs its upgrade script (UpdateDbSql) and
// the tables its ToolDao makes itself, registers the connection for the Daos (CommonData), copies its report layouts to the order module's
// Report folder (as the Taobao tool's start does), then opens the order list through its presenter.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.VPHOrderPrint.Common;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.IService;

namespace jalrero.VPHOrderPrint.Presenter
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
        /// 加载工具时执行的操作：工具数据库及其表，订单模块的公共数据，需要更新地区数据
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            string dbFile = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ToolPresenter).Assembly.Location), "DB"), "nsdata.sdf");
            string conn = "Data Source=" + dbFile + ";Pooling=true;FailIfMissing=false";
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, conn, UpdateDbSql.GetUpdateSql((int)AppConfig.DbType));
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.AreaData);
            CommonData.Initial(toolView, conn);
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            _service.CreateRefundOrder();
            _service.CreateJDTable();
            _service.CreateSkuShortName();
            _service.CreateRemoteArea();
            _service.CreateDistrictScreening();
            _service.CreateExpressReconciliation();
            CopyReport();
        }

        /// <summary>
        /// 复制本工具的报表模板（提货单）到订单模块的报表目录，打印服务从那里读取
        /// </summary>
        private static void CopyReport()
        {
            string sourcePath = Path.Combine(Path.GetDirectoryName(typeof(ToolPresenter).Assembly.Location), "Report");
            string targetPath = Path.Combine(Path.Combine(Path.Combine(AppConfig.CurrentDomainDirectory, "Tool"), "ORDERCOMMON"), "Report");
            if (!Directory.Exists(sourcePath))
            {
                return;
            }
            Directory.CreateDirectory(targetPath);
            foreach (string file in Directory.GetFiles(sourcePath, "*.grf"))
            {
                File.Copy(file, Path.Combine(targetPath, Path.GetFileName(file)), true);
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
            string msg = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            if (XtraMessageBox.Show(msg, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                cancelClose = true;
            }
        }
    }
}
