/*
 * Saves whether buyer messages are shown, as the text "true" or "false" in the OrderPrint,
 * SetBuyerMessage, Show user config value.
 */
namespace jalrero.OrderPrint.Service
{
    using IService;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;

    public class BuyerMessageService : IBuyerMessageService, IServiceBase
    {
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
