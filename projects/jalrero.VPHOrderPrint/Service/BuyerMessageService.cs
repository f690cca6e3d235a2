/*
 * Stores whether buyer messages are shown, as the text "true" or "false" under the OrderPrint,
 * SetBuyerMessage and Show user-config keys; nothing in this class reads the value back.
 */
using System;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.Common;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.DbEntity;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;
using jalrero.VPHOrderPrint.IService;

namespace jalrero.VPHOrderPrint.Service
{
    public class BuyerMessageService : IBuyerMessageService
    {

        /// <summary>
        /// 设置是否显示买家留言
        /// </summary>
        /// <param name="showMessage">是否显示</param>
        public void SetBuyerMessage(Boolean showMessage)
        {
            if (showMessage)
            {
                // Stored as a string, so a reader has to compare it with "true".
                ToolServer.ConfigData.SetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true");
            }
            else {
                ToolServer.ConfigData.SetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "false");
            }
        }
    }
}
