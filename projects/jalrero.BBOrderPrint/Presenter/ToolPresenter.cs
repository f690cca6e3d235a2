// ToolPresenter: the start of the Beibei order tool (no part of this tool holds it), after the Kuaishou tool's (part 222): it opens the
// tool's SQLite database DB/nsdata.sdf beside the assembly (CommonData makes its tables from DB/bborder.sql), registers the connection for
// the Daos and the order modules, and opens the order list through its presenter. The file is the one where the order modules open the
// orders of platform 38 (SessionHelper.GetSessionBySysId: <the tool folder that the setting AppConfig/Basic/38 names>/DB/nsdata.sdf).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.BBOrderPrint.Common;
using jalrero.BBOrderPrint.IPresenter;

namespace jalrero.BBOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        /// <summary>
        /// 加载工具时执行的操作
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">需要更新基础数据的类型列表</param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            SysHelper.DbType = DbTypeEnum.SQLite;
            string dbFile = Path.Combine(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "DB"), "nsdata.sdf");
            string connString = "Data Source=" + dbFile + ";Version=3;Pooling=true;FailIfMissing=false";
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.AreaData);
            CommonData.Initial(toolView, connString);
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
        }

        /// <summary>
        /// 关闭工具
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;
            UserControl currentView = toolView.GetCurrentDisplayView();
            if (currentView == null)
            {
                return;
            }
            string strQuestion = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            strQuestion += Environment.NewLine;
            strQuestion += "关闭工具后，当前工作进度将会被自动保存";
            if (!beforeAppExit)
            {
                if (XtraMessageBox.Show(strQuestion, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    cancelClose = true;
                }
            }
        }

        /// <summary>
        /// 双击工具时执行的操作：打开订单列表
        /// </summary>
        public void OnOpenTool()
        {
            ObjectGetter.GetPresenter<IOrderListPresenter>().Start();
        }
    }
}
