// ToolView: the type the shell creates for this tool (the first type deriving directly from ToolViewBase); no part holds it. The tool's ToolPresenter (part 211) stays out of
// the build (its services have no implementer in any part), so this one does what its OnInitialTool and OnOpenTool need for the list: the tool's database DB/nsdata.sdf
// in the tool's folder (CommonData.Initial), then the purchase-order list through StartOrderPrintPresenter.
using System.Collections.Generic;
using System.IO;
using jalrero.CaiGouDan.Common;
using jalrero.CaiGouDan.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.CaiGouDan.View
{
    public class ToolView : ToolViewBase
    {
        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            string dbDir = Path.Combine(Path.GetDirectoryName(typeof(ToolView).Assembly.Location), "DB");
            Directory.CreateDirectory(dbDir);
            CommonData.Initial(this, "Data source=" + Path.Combine(dbDir, "nsdata.sdf"));
        }

        public override void OpenTool()
        {
            ObjectGetter.GetPresenter<IStartOrderPrintPresenter>().Start();
        }

        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            cancelClose = false;
        }
    }
}
