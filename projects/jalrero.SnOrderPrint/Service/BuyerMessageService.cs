/*
 * Stores whether buyer messages are shown by default, as the text true or false, in user config
 * under OrderPrint, SetBuyerMessage, Show.
 */
using jalrero.SnOrderPrint.IService;
using Renrafen.ToolBox.Tool;

namespace jalrero.SnOrderPrint.Service
{
    /// <summary>
    /// 买家留言服务
    /// </summary>
    public class BuyerMessageService : IBuyerMessageService
    {
        #region 实现 IBuyerMessageService接口

        /// <summary>
        /// 设置是否默认显示买家留言
        /// </summary>
        /// <param name="showMessage"></param>
        public void SetBuyerMessage(bool showMessage)
        {
            // The flag is written as a string, so whatever reads it back must compare against the
            // text true or false.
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
