/*
 * Saves a per-user setting for showing buyer messages: it writes the text "true" or "false"
 * through ToolServer.ConfigData under section "OrderPrint", group "SetBuyerMessage" and key
 * "Show".
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.DbEntity.Common;

namespace jalrero.YZOrderPrint.Service
{
    public class BuyerMessageService:IBuyerMessageService, IServiceBase
    {
        public void SetBuyerMessage(bool showMessage)
        {
            // Both branches write the same key and differ only in the stored text, so the most
            // recent call decides the setting.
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
