// BuyerMessageService.cs: this tool's copy of the Kuaishou tool's file of the same name (part 109), for the Beibei tool (no part of this tool holds it).
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;
using jalrero.BBOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Interface;
using Renrafen.ToolBox.Tool;

namespace jalrero.BBOrderPrint.Service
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
