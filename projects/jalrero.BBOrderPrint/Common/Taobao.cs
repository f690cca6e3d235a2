// Taobao: the marketplace clock that OrderConditionView reads as TaobaoTime through its "using static ...ToolServer.Taobao" (ToolServer.Taobao
// is a property, so the directive is pointed here); it is the shell's ToolServer.Taobao.TaobaoTime.
using System;
using Renrafen.ToolBox.Tool;

namespace jalrero.BBOrderPrint.Common
{
    public static class Taobao
    {
        public static DateTime TaobaoTime
        {
            get { return ToolServer.Taobao.TaobaoTime; }
        }
    }
}
