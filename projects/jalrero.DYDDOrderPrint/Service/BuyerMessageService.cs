// BuyerMessageService: no part of this tool holds it; this tool's copy of the Kuaishou tool's (part 109), in this tool's namespace.
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.DYDDOrderPrint.Service
{
    public class BuyerMessageService : IBuyerMessageService, IServiceBase
    {
        /// <summary>
        /// Stores the choice as the text "true" or "false" under OrderPrint/SetBuyerMessage/Show.
        /// </summary>
        public void SetBuyerMessage(bool showMessage)
        {
            if (showMessage)
            {
                ToolServer.ConfigData.SetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "false");
            }
            
        }
    }
}
