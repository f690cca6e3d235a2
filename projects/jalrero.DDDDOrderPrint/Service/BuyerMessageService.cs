/*
 * Saves whether buyer messages are shown as the user config value "Show" under "OrderPrint" and
 * "SetBuyerMessage" through ToolServer.ConfigData, as the string "true" or "false".
 */
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using Renrafen.ToolBox.Tool;

namespace jalrero.DDDDOrderPrint.Service
{
    public class BuyerMessageService : IBuyerMessageService, IServiceBase
    {
        #region 设置买家留言是否显示
        public void SetBuyerMessage(bool showMessage)
        {
            if (showMessage)
            { ToolServer.ConfigData.SetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"); }
            else
            { ToolServer.ConfigData.SetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "false"); }


        }
        #endregion
    }
}
