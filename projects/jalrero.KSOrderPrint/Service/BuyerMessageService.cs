/*
 * Saves the show-buyer-message choice as the user config strings "true" or "false" under the
 * OrderPrint section. Anything reading it must compare those strings, because no bool is stored.
 */
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Interface;
using Renrafen.ToolBox.Tool;

namespace jalrero.KSOrderPrint.Service
{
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
