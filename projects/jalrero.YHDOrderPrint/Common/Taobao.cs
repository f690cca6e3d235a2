// Taobao: the marketplace clock that OrderListDao reads as TaobaoTime through its "using static ...ToolServer.Taobao" (ToolServer.Taobao
// is a property, so the directive is pointed here); it is the shell's ToolServer.Taobao.TaobaoTime, as the Beibei tool's copy.
using System;
using Renrafen.ToolBox.Tool;

namespace jalrero.YHDOrderPrint.Common
{
    public static class Taobao
    {
        public static DateTime TaobaoTime
        {
            get { return ToolServer.Taobao.TaobaoTime; }
        }
    }
}
