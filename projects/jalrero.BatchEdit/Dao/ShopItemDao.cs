/*
 * Reads and writes shop item, download history and wait-download rows through the Session
 * inherited from CommonBaseDao, passing condition strings built by hand. GetShopItem and
 * HighSearch share the same name-or-code rule. Text with a comma after its first character is
 * split into an exact-match list on name or code, and other text becomes a substring match on
 * either column. HighSearch adds optional state, system sort and shop sort filters. GetShopItem
 * can drop items whose online key already appears in Historydata for the shop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalrero.BatchEdit.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;

namespace jalrero.BatchEdit.Dao
{
    public class ShopItemDao : CommonBaseDao, IShopItemDao
    {
        /// <summary>
        /// 查店铺宝贝记录
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="itemNameOrCode"></param>
        /// <param name="excludeHistoryData"></param>
        /// <returns></returns>
        public IList<Shop_item> GetShopItem(int shopId, string itemNameOrCode, bool excludeHistoryData)
        {
            // Builds the condition step by step; each optional filter is appended with a leading '
            // and'.
            StringBuilder wheresql = new StringBuilder();
            wheresql.AppendFormat("shopId={0}", shopId);
            if (!string.IsNullOrEmpty(itemNameOrCode))
            {
                // A comma at index 0 does not count, so ',A' falls to the substring branch;
                // otherwise 'A,B' becomes 'A','B' with single quotes doubled and is matched
                // against name or code.
                if (itemNameOrCode.IndexOf(',') > 0)
                {
                    string sqlparam = "";
                    string[] param = itemNameOrCode.Split(',');
                    for (int i = 0; i < param.Length; i++)
                    {
                        sqlparam += @"'";
                        sqlparam += param[i].Replace("'", "''");
                        sqlparam += @"',";
                    }
                    // Removes the trailing comma left after the last quoted value.
                    sqlparam = sqlparam.Substring(0, sqlparam.Length - 1);
                    wheresql.Append(@" and (name in (" + sqlparam + ") or code in (" + sqlparam + "))");
                }
                else
                {
                    wheresql.AppendFormat(" and (name like '%{0}%' or code like '%{0}%')", DbUtil.OerateSpecialChar(itemNameOrCode));
                }
            }
            if (excludeHistoryData)
            {
                // Excludes items whose online key is already recorded in Historydata for this
                // shop.
                wheresql.AppendFormat(" and onlineKey not in(select onlinekey from Historydata where shopId={0})", shopId);
            }
            IList<Shop_item> list = this.Session.GetEntityListByWhere<Shop_item>(wheresql.ToString());
            return list;
        }
        /// <summary>
        /// 删除已下载数据判断表
        /// </summary>
        public void DeleteHistoryData()
        {
            // No condition is passed here, so no shop filter is applied.
            this.Session.DeleteByWhere<Historydata>();
        }

        /// <summary>
        /// 高级查询
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="itemNameOrCode"></param>
        /// <param name="state"></param>
        /// <param name="shopSortIds"></param>
        /// <param name="sysSortId"></param>
        /// <returns></returns>
        public IList<Shop_item> HighSearch(int shopId,string itemNameOrCode, int state, int[] shopSortIds, int sysSortId)
        {
            // A non-positive shop id returns null rather than an empty list.
            if (shopId <= 0)
            {
                return null;
            }
            //店铺id、宝贝名称(标题)/编码、宝贝状态、商家分类（1个）、系统分类（1个）
            string strWhere = " shopid=" + shopId + " ";
            if (!string.IsNullOrEmpty(itemNameOrCode))
            {
                if (itemNameOrCode.IndexOf(',') > 0)
                {
                    string sqlparam = "";
                    string[] param = itemNameOrCode.Split(',');
                    for (int i = 0; i < param.Length; i++)
                    {
                        sqlparam += @"'";
                        sqlparam += param[i].Replace("'", "''");
                        sqlparam += @"',";
                    }
                    sqlparam = sqlparam.Substring(0,sqlparam.Length - 1);
                    strWhere = strWhere + @"and (name in (" + sqlparam + ") or code in (" + sqlparam + "))";
                }
                else
                {
                    strWhere = strWhere + " And ( Name like '%" + itemNameOrCode.Replace("'", "''") + "%' or " +
                               " Code like '%" + itemNameOrCode.Replace("'", "''") + "%') ";
                }
            }
            // -2 means any state; any other value, including -1, filters on that exact state.
            if (state != -2)
            {
                strWhere = strWhere + " and state=" + state + " ";
            }
            if (sysSortId > 0)
            {
                strWhere = strWhere + " and sysSortId=" + sysSortId;
            }

            // Shopsortids is matched as a comma-wrapped list: ids [3,7] give 'Shopsortids like
            // ('%,3,%') or Shopsortids like ('%,7,%')'. A stored value needs commas around each id
            // to match, and any one listed sort is enough.
            if (shopSortIds != null && shopSortIds.Length > 0)
            {
                strWhere = strWhere + " and (";
                string shopsortId = "";
                for (int i = 0; i < shopSortIds.Length; i++)
                {
                    if (i == shopSortIds.Length - 1)
                    {
                        shopsortId = shopsortId + " Shopsortids like ('%," + shopSortIds[i] + ",%')";
                    }
                    else
                    {
                        shopsortId = shopsortId + " Shopsortids like ('%," + shopSortIds[i] + ",%') or ";
                    }
                }
                strWhere = strWhere + shopsortId;
                strWhere = strWhere + ")";
            }
            IList<Shop_item> listShopItem2 = this.Session.GetEntityListByWhere<Shop_item>(strWhere);
            return listShopItem2;
        }

        /// <summary>
        /// 添加到下载任务
        /// </summary>
        /// <param name="listWaitDownloadItem"></param>
        public void AddWaitDownLoadItem(IList<Sp_waitDownloadItem> listWaitDownloadItem)
        {
            if (listWaitDownloadItem == null)
            {
                return;
            }
            // All items go in one InsertList call; a null list inserts nothing.
            this.Session.InsertList<Sp_waitDownloadItem>(listWaitDownloadItem);
        }
        /// <summary>
        /// 查已下载数据
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Historydata> GetHistorydataList(int shopId)
        {
            string strWhere = "shopId={0}";
            // The shop id is passed as a format argument to the where string rather than joined in
            // by hand.
            return this.Session.GetEntityListByWhere<Historydata>(strWhere,shopId);
        }
    }
}
