// BuyerMessageService: no part of this tool holds it; this tool's copy of the Taobao tool's (part 136), in this tool's namespace.
namespace jalrero.PDDOrderPrint.Service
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
            ToolServer.ConfigData.SetUserConfig("OrderPrint", "SetBuyerMessage", "Show", showMessage ? "true" : "false");
        }
    }
}
