// GetDzmdApiInfo: the members the LogisticsTmp module's LogisticsSplitSinglePrintView calls (GetPddShow, BlackListCheck), nowhere in the
// first commit; after the order tools' PddCheck (e.g. projects/jalrero.VPHOrderPrint/Common/PddCheck.cs), over this class's doGet and GetSszgpassword.
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.Common
{
    public static partial class GetDzmdApiInfo
    {
        /// <summary>
        /// 是否显示拼多多电子面单
        /// </summary>
        public static bool GetPddShow()
        {
            return true;
        }

        /// <summary>
        /// 订单所在网店是否在拼多多电子面单黑名单中（只能用拼多多电子面单取号）
        /// </summary>
        public static bool BlackListCheck(IList<Bill_orders> billOrderList)
        {
            List<string> names = new List<string>();
            foreach (Bill_orders order in billOrderList)
            {
                Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                if (shop != null && !names.Contains(shop.Username))
                {
                    names.Add(shop.Username);
                }
            }
            if (names.Count == 0)
            {
                return false;
            }
            return doGet("http://pdd.orderservice.example/api/PDDDzmdBlackHandler.ashx?renrafenPassword=" + Uri.EscapeDataString(GetSszgpassword()) + "&method=SEARCH&PddLoginName=" + Uri.EscapeDataString(string.Join(",", names))).ToLower() == "true";
        }
    }
}
