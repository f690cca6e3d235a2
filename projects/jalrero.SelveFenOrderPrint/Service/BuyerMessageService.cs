/*
 * Stores whether buyer messages are shown by writing the string "true" or "false" to user config
 * section OrderPrint, key SetBuyerMessage/Show.
 */
using Renrafen.ToolBox.Tool;
using jalrero.SelveFenOrderPrint.IService;

namespace jalrero.SelveFenOrderPrint.Service
{
    /// <summary>
    /// 微店订单买家留言设置
    /// </summary>
    public class BuyerMessageService : IBuyerMessageService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// 设置买家留言信息
        /// </summary>
        /// <param name="showMessage"></param>
        public void SetBuyerMessage(bool showMessage)
        {
            // The flag is stored as lowercase literal text, so readers compare against "true"
            // rather than a parsed bool.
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
