/*
 * Saves the buyer-message display choice as the user setting Show under
 * OrderPrint/SetBuyerMessage, stored as the text "true" or "false".
 */
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleCount.IService;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.Service
{
    public class BuyerMessageService : IBuyerMessageService, IServiceBase
    {
        #region IBuyerMessageService 成员

        public void SetBuyerMessage(bool showMessage)
        {
            // Both branches write the same key; only the stored text differs.
            if (showMessage)
            {
                ToolServer.ConfigData.SetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "false");
            }
        }

        #endregion
    }
}
