/*
 * Stores whether buyer messages are shown as the user config value
 * OrderPrint/SetBuyerMessage/Show, written as the text "true" or "false".
 */
using jalrero.ZZPTOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.ZZPTOrderPrint.Service
{
    public class BuyerMessageService : IBuyerMessageService, IServiceBase
    {
        #region IBuyerMessageService 成员
        /// <summary>
        /// 设置显示买家留言
        /// </summary>
        /// <param name="showMessage"></param>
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

        #endregion
    }
}
