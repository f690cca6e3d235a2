// ToolPresenter: the start of the Eleme order tool (no part of this tool holds it, nor its main view or any presenter), after the Beike and
// Suning tools' ToolPresenter: it opens the tool's SQLite database DB/nsdata.db beside the assembly (CommonData, its tables from DB/elmorder.sql)
// and the order modules' tables there and in their own database, then shows the order list through OrderListPresenter.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.ELMDDOrderPrint.Common;
using jalrero.ELMDDOrderPrint.IPresenter;
using ModuleTables = Jalrero.OrderCommon.Common.ModuleTables;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.ELMDDOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        private ToolViewBase _toolView;

        /// <summary>
        /// 加载工具时执行的操作：工具数据库、订单公共数据库，需要更新地区数据
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            _toolView = toolView;
            string dbFile = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ToolPresenter).Assembly.Location), "DB"), "nsdata.db");
            string connString = "Data Source=" + dbFile + ";Pooling=true;FailIfMissing=false";
            CommonData.Initial(toolView, connString);
            // the order modules shipped with the tool keep their tables in the tool's database and in theirs (DB/nsdata.sdf beside them)
            string commonDb = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ModuleTables).Assembly.Location), "DB"), "nsdata.sdf");
            foreach (Session session in new[] { new Session(DbTypeEnum.SqLite, connString), new Session(DbTypeEnum.SqLite, "Data Source=" + commonDb) })
            {
                ModuleTables.Apply(session, typeof(Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao).Assembly, "logisticstmp.sql");
                ModuleTables.Apply(session, typeof(Jalrero.OrderCommon.DzmdInfo.Dao.ShipSortingDao).Assembly, "dzmdinfo.sql");
                ModuleTables.Apply(session, typeof(Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao).Assembly, "deliverytmp.sql");
            }
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.AreaData);
        }

        /// <summary>
        /// 打开工具：显示订单列表
        /// </summary>
        public void OnOpenTool()
        {
            ObjectGetter.GetPresenter<IOrderListPresenter>().Start(_toolView);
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
            if (XtraMessageBox.Show("您确定要关闭工具【" + toolView.Caption + "】吗？", "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                cancelClose = true;
            }
        }
    }
}
