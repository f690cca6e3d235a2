// ToolView: the type the shell creates for this tool (the first type deriving directly from ToolViewBase); no part of this tool holds it.
// Initialising opens the tool's database (DB/nsdata.db beside it, its tables from DB/c2morder.sql) for its Daos. Opening starts the order list
// presenter, which shows the tool's main view (OrderListView) in the tool's tab, as the Taobao tool's StartOrderPrintPresenter does.
using System.Collections.Generic;
using System.IO;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.View
{
    /// <summary>
    /// 阿里淘工厂订单工具界面：外壳程序打开工具时创建它
    /// </summary>
    public class ToolView : ToolViewBase
    {
        /// <summary>
        /// 初始化工具：登记工具数据库，需要更新地区数据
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
        /// 打开工具
        /// </summary>
        public override void OpenTool()
        {
            ObjectGetter.GetPresenter<IOrderListPresenter>().Start();
        }

        /// <summary>
        /// 关闭工具
        /// </summary>
        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            cancelClose = false;
        }
    }
}
