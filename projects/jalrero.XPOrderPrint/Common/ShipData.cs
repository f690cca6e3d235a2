/*
 * Supplies shipping-template choices per site. TemplateList maps a two-letter site code to a list
 * of Bean name/value pairs. GetCodeBySiteName turns a Chinese site name into the code that
 * TemplateList expects. Both methods are stateless. Only the TW branch reaches outside the method:
 * it queries ToolServer's shop data and may append every other site's entries to its own.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.XPOrderPrint.Common
{
    /// <summary>
    /// 发件人相关接口
    /// </summary>
    public static class ShipData
    {
        /// <summary>
        /// 获取模板友好名
        /// </summary>
        public static IList<Bean> TemplateList(string siteCode)
        {
            // A null or unmatched siteCode falls through every branch and gets this list back
            // empty. Comparisons are exact and case-sensitive, so "my" returns nothing.
            IList<Bean> list = new List<Bean>();
            // Each branch adds fixed entries in display order. Name is the label shown, and Value
            // is a fixed numeric string returned alongside it.
            if (siteCode == "MY"){
                Bean bean1 = new Bean();
                bean1.Name = "MY - Standard Express";
                bean1.Value = "28016";
                list.Add(bean1);
            }
            else if (siteCode == "TH"){
                Bean bean1 = new Bean();
                bean1.Name = "TH - Standard Express";
                bean1.Value = "78004";
                list.Add(bean1);
                Bean bean2 = new Bean();
                bean2.Name = "TH - Premium Express - DHL";
                bean2.Value = "78005";
                list.Add(bean2);

            }
            else if (siteCode == "ID")
            {
                // ID is the only site with three entries of its own. The second one's name differs
                // from the first only in spelling.
                Bean bean1 = new Bean();
                bean1.Name = "ID - Standard Express";
                bean1.Value = "88011";
                list.Add(bean1);
                Bean bean2 = new Bean();
                bean2.Name = "ID - Standar Ekspres";
                bean2.Value = "88001";
                list.Add(bean2);
                Bean bean3 = new Bean();
                bean3.Name = "ID - Premium Express";
                bean3.Value = "88022";
                list.Add(bean3);
           
            }
            else if (siteCode == "SG")
            {
                Bean bean1 = new Bean();
                bean1.Name = "SG - Standard Express";
                bean1.Value = "18025";
                list.Add(bean1);
                Bean bean2 = new Bean();
                bean2.Name = "SG - Standard Econom";
                bean2.Value = "18028";
                list.Add(bean2);
            }
            else if (siteCode == "PH")
            {
                Bean bean1 = new Bean();
                bean1.Name = "PH - Standard Express";
                bean1.Value = "48002";
                list.Add(bean1);
            }
            else if (siteCode == "VN")
            {
                Bean bean1 = new Bean();
                bean1.Name = "VN - Standard Express";
                bean1.Value = "58007";
                list.Add(bean1);
            }
            else if (siteCode == "TW")
            {
                // TW always lists its three local entries first. Any cross-site entries are added
                // after them below.
                Bean bean1 = new Bean();
                bean1.Name = "TW - 虾皮宅配";
                bean1.Value = "38011";
                list.Add(bean1);
                Bean bean2 = new Bean();
                bean2.Name = "TW - 虾皮店配-711";
                bean2.Value = "38012";
                list.Add(bean2);
                Bean bean3 = new Bean();
                bean3.Name = "TW - 虾皮店配-全家";
                bean3.Value = "38020";
                list.Add(bean3);
                // This is the only call here that depends on ToolServer's shop data. The array
                // passed is a fixed system id filter.
                IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(new int[] { 45 });
                // Only the first shop returned is read, so the query must return at least one shop
                // or the indexing throws. When its Processid is 1, TW returns 3 + 10 = 13 entries.
                // Otherwise it returns just its 3.
                if (shops[0].Processid == 1)
                {
               // These repeat the MY, TH, ID, SG, PH and VN entries with the same names and values
               // as their own branches. A change to any site's list must be made in both places.
               Bean bean = new Bean();
                bean.Name = "MY - Standard Express";
                bean.Value = "28016";
                list.Add(bean);
                Bean bean10 = new Bean();
                bean10.Name = "TH - Standard Express";
                bean10.Value = "78004";
                list.Add(bean10);
                Bean bean20 = new Bean();
                bean20.Name = "TH - Premium Express - DHL";
                bean20.Value = "78005";
                list.Add(bean20);

                Bean bean7 = new Bean();
                bean7.Name = "ID - Standard Express";
                bean7.Value = "88011";
                list.Add(bean7);
                Bean bean8 = new Bean();
                bean8.Name = "ID - Standar Ekspres";
                bean8.Value = "88001";
                list.Add(bean8);
                Bean bean9 = new Bean();
                bean9.Name = "ID - Premium Express";
                bean9.Value = "88022";
                list.Add(bean9);
                Bean bean4 = new Bean();
                bean4.Name = "SG - Standard Express";
                bean4.Value = "18025";
                list.Add(bean4);
                Bean bean5 = new Bean();
                bean5.Name = "SG - Standard Econom";
                bean5.Value = "18028";
                list.Add(bean5);
                Bean bean6 = new Bean();
                bean6.Name = "PH - Standard Express";
                bean6.Value = "48002";
                list.Add(bean6);
                Bean bean17 = new Bean();
                bean17.Name = "VN - Standard Express";
                bean17.Value = "58007";
                list.Add(bean17);
                }
            }
            // Always returns a new list, so callers may modify it freely.
            return list;
        }

        /// <summary>
        /// 通过站点名称获取站点代码
        /// </summary>
        public static string GetCodeBySiteName(string siteName)
        {
            // Unknown or null names hit the default and yield "TW". A caller therefore cannot tell
            // an unmatched name from "台湾".
            switch (siteName)
            {
                case "台湾": return "TW";
                case "马来西亚": return "MY";
                case "新加坡": return "SG";
                case "菲律宾": return "PH";
                case "印尼": return "ID";
                case "泰国": return "TH";
                case "越南": return "VN";
                default: return "TW";
            }
        }
    }
}
