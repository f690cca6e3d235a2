// BuyerMessageService: no part of this tool holds it; written after the Taobao order tool's BuyerMessageService (projects/jalrero.OrderPrint/Service/BuyerMessageService.cs), in this tool's namespace.
namespace jalrero.AliC2MOrderPrint.Service
{
    using IService;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;

    public class BuyerMessageService : IBuyerMessageService, IServiceBase
    {
        /// <summary>
        /// Saved as the text "true" or "false" under OrderPrint / SetBuyerMessage / Show.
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
