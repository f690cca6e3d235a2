/*
 * Saves the buyer-message visibility choice as the user config value
 * OrderPrint/SetBuyerMessage/Show.
 */
using jalrero.CCJOrderPrint.IService;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.CCJOrderPrint.Service
{
    public class BuyerMessageService : IBuyerMessageService
    {
        #region IBuyerMessageService 成员

        public void SetBuyerMessage(bool showMessage)
        {
            // The value is written as lowercase "true" or "false" text, not as bool.ToString(),
            // which would give "True" or "False".
            if (showMessage)
            {
                ConfigData.SetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true");
            }
            else
            {
                ConfigData.SetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "false");
            }
        }

        #endregion
    }
}
