// ToolView: the type the shell creates for this tool (the first type deriving directly from ToolViewBase); no part of this tool holds it, nor
// the tool presenter that the other order tools' views hand this to. Initialising opens the tool's database (DB/nsdata.sdf beside it, where the
// order modules look for the orders of platform 7; its tables from DB/ixvonexorder.sql) for its Daos; opening starts the tool's start presenter,
// which shows the order list in the tool's tab.
using System.Collections.Generic;
using System.IO;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.IxvonexOrderPrint.View
{
    /// <summary>
    /// 阿里巴巴订单工具界面：外壳程序打开工具时创建它
    /// </summary>
    public class ToolView : ToolViewBase
    {
        /// <summary>
        /// 初始化工具：登记工具数据库，需要更新地区数据
        /// </summary>
        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            string dbFile = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ToolView).Assembly.Location), "DB"), "nsdata.sdf");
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
            ObjectGetter.GetPresenter<IStartOrderPrintPresenter>().Start();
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
