// BuyerMessageService: no part of this tool holds it; written after the Amazon tool's BuyerMessageService (part 004), the tool its files follow.
using jalrero.TalvoVia.IService;
using Renrafen.ToolBox.Tool;

namespace jalrero.TalvoVia.Service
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
