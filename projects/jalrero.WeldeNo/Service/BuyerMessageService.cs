// BuyerMessageService: this tool's copy of the Amazon tool's (part 004); no part of this tool holds it (BuyerMessagePresenter takes it).
using jalrero.WeldeNo.IService;
using Renrafen.ToolBox.Tool;

namespace jalrero.WeldeNo.Service
{
    public class BuyerMessageService : IBuyerMessageService
    {
        public void SetBuyerMessage(bool showMessage)
        {
            if (showMessage)
            {
                // Stored as the text "true" or "false" under OrderPrint, SetBuyerMessage, Show.
                ToolServer.ConfigData.SetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "false");
            }
        }
    }
}
