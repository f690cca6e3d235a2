/*
 * Saves whether buyer messages are shown, storing "true" or "false" as the Show value under the
 * OrderPrint section and SetBuyerMessage key of the user config.
 */
using jalrero.OrderSaleQuery.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleQuery.IService;

namespace jalrero.OrderSaleQuery.Service
{
    public class BuyerMessageService:IBuyerMessageService, IServiceBase
    {
        public void SetBuyerMessage(bool showMessage)
        {
            if (showMessage)
            {
                ToolServer.ConfigData.SetUserConfig(ConfigKeyEnum.OrderPrint.ToString(), "SetBuyerMessage", "Show", "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig(ConfigKeyEnum.OrderPrint.ToString(), "SetBuyerMessage", "Show", "false");

            }
        }
    }
}
