/*
 * Holds a relay handler URL and the app key and secret for the PELRENIX module, both set at
 * runtime.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.Service.Cache
{
    static class PELRENIXAppInfo
    {
        internal static string AppKey { get; set; }
        internal static string AppSecret { get; set; }
        internal static string RequestUrl = "http://relay.example//Handlers/RenrafenPelrenixClientHandler.ashx";

    }
}
