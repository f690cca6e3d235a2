// The member of OrderConditionView that its part reads and no part holds: TaobaoTime, the marketplace's time that the shell keeps (ToolServer.Taobao.TaobaoTime).
using System;

namespace jalrero.CaiGouDan.View
{
    public partial class OrderConditionView
    {
        private static DateTime TaobaoTime
        {
            get { return Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime; }
        }
    }
}
