// ToolPresenter: the start of the Haoshiqi (好食期) order tool (no part of this tool holds it), the shortest after the Mengtui tool's
// ToolPresenter (part 245): it opens the tool's SQLite database DB/nsdata.sdf beside the assembly (CommonData, its tables from
// DB/hsqorder.sql; the file where the order modules' SessionHelper finds a platform's orders and senders) and the order modules' database (express and delivery-note templates), then the order list through its OrderListPresenter.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.BRINERENOrderPrint.Common;
using jalrero.BRINERENOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.BRINERENOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        private IOrderListPresenter _orderListPresenter;

        /// <summary>
        /// 加载工具时执行的操作：工具数据库、订单公共数据库，需要更新地区数据
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            string dbFile = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ToolPresenter).Assembly.Location), "DB"), "nsdata.sdf");
            CommonData.Initial(toolView, "Data Source=" + dbFile + ";Pooling=true;FailIfMissing=false");
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.AreaData);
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
            }
        }
    }
}
