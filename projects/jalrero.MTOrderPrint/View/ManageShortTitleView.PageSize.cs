// ManageShortTitleView: the page size its item search reads (ConfigData.PrintCommon.OrderPageSize), which no part holds: the order
// page size of this tool's list (user setting AppConfig/PDDPage/PDDPageCount, 2000 when unset, as OrderListView reads it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.MTOrderPrint.View
{
    public partial class ManageShortTitleView
    {
        private static class ConfigData
        {
            public static class PrintCommon
            {
                public static int OrderPageSize
                {
                    get
                    {
                        int pageSize = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDPage", "PDDPageCount", ""));
                        return pageSize == 0 ? 2000 : pageSize;
                    }
                }
            }
        }
    }
}
