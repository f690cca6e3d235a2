/*
 * Saves whether buyer messages are shown, storing "true" or "false" through
 * ToolServer.ConfigData.SetUserConfig with "OrderPrint", "SetBuyerMessage" and "Show".
 */
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Map;
using Pdd.Api.Util.RPC;
using Pdd.Api.Request;

namespace jalrero.MTOrderPrint.Service
{
    public class BuyerMessageService : IBuyerMessageService, IServiceBase
    {
      public  void SetBuyerMessage(bool showMessage)
        {

            // Both branches write the same setting and differ only in the stored string.
            if(showMessage)
            ToolServer.ConfigData.SetUserConfig("OrderPrint","SetBuyerMessage","Show","true");
            else
                ToolServer.ConfigData.SetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "false");
        }
    }
}
