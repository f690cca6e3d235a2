/*
 * Stores the user's choice to show buyer messages as the text true or false under OrderPrint,
 * SetBuyerMessage, Show in the user configuration.
 */
using jalrero.AmazonOrderPrint.IService;
using Renrafen.ToolBox.Data;
using Renrafen.ToolBox.Tool;

namespace jalrero.AmazonOrderPrint.Service
{
    public class BuyerMessageService : IBuyerMessageService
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
