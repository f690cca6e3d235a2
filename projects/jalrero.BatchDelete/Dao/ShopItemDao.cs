/*
 * Reads, looks up and soft-deletes a shop's items through the base Session. GetShopItem builds a
 * where clause from shop, state, name or code and sort filters, loads the matching rows, then
 * filters them by sort category in memory using sorts from ToolServer.ShopData. DeleteItem marks
 * rows deleted by onlinekey, which drops them from GetShopItem because that query only takes del=0
 * rows.
 */
using Renrafen.CommonUtil;
using jalrero.BatchDelete.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.HttpProxy;
using Renrafen.ToolBox.Tool;
using Renrafen.DataUtil;
using System.Collections.Generic;
using System.Text;
using Renrafen.Tool.Common;

namespace jalrero.BatchDelete.Dao
{
    public class ShopItemDao: CommonBaseDao,IShopItemDao
    {
        #region IShopItemDao 成员

        public IList<Shop_item> GetShopItem(int shopId, int state, string sortId, string itemNameOrCode)
        {
            StringBuilder strWhere = new StringBuilder();
            strWhere.AppendFormat("shopId={0} and del=0 ", shopId);

            // A state of -10 means no state filter.
            if (state != -10)
            {
                strWhere.AppendFormat("and state={0}", state);
            }

            if (!string.IsNullOrEmpty(itemNameOrCode))
            {
                // A comma-separated value is searched term by term, and a row matches when any
                // term is in its name or code.
                if (itemNameOrCode.Contains(","))
                {

            string[] itemNames = itemNameOrCode.Split(',');
            string newItemCodes = string.Empty;

            string sqlHas = "";

            sqlHas += " and(";

            for (int i = 0; i < itemNames.Length; i++)
            {
                string itemName = DbUtil.OerateSpecialChar(itemNames[i]);
                newItemCodes += "'" + itemName + "'";

                //已有的                    
                sqlHas += "(name like '%" + itemName + "%' or code like '%" + itemName + "%') or ";
            }

            // Strips the trailing " or": for "...) or " Trim gives "...) or", Trim('r') removes
            // the r, Trim('o') the o, then ")" closes the group.
            sqlHas = sqlHas.Trim().Trim('r').Trim('o');
            sqlHas += ")";

            strWhere.Append(sqlHas);
                }
                else
                {

                    strWhere.AppendFormat(" and (name like '%{0}%' or code like '%{0}%')", DbUtil.OerateSpecialChar(itemNameOrCode));
                }
            }

            // "-2" selects items with no sort assigned, and the in-memory sort filter below skips
            // this case.
            if (sortId == "-2")
            {
                strWhere.AppendFormat(" and (shopSortIds='' or shopSortIds is null)");
            }

            var shopItems = Session.GetEntityListByWhere<Shop_item>(strWhere.ToString(),null);
            if (shopItems == null) return null;

            string strShopSortIds = "";
            // Empty, "-1" and "-2" leave the list unfiltered by sort.
            if (!(string.IsNullOrEmpty(sortId)
                || sortId == "-1"
                || sortId == "-2"))
            {
                // Builds a comma-wrapped id list, e.g. sortId 5 with one returned sort 7 gives
                // ",5,7,".
                strShopSortIds = strShopSortIds + "," + sortId + ",";
                var sons = ToolServer.ShopData.GetShopSortsByParentId(shopId, DataConvert.ToInt(sortId));
                if (sons != null && sons.Count > 0)
                {
                    foreach (var son in sons)
                    {
                        strShopSortIds = strShopSortIds + son.Id + ",";
                    }
                }
                bool has = false;
                for (int i = 0; i < shopItems.Count; i++)
                {
                    var shopItem = shopItems[i];
                    if (!string.IsNullOrEmpty(shopItem.Shopsortids))
                    {
                        // Each of the item's ids is wrapped in commas so ",7," matches only id 7,
                        // not 17; an item with ",7,9," is kept for the list ",5,7,".
                        string[] itemIds = shopItem.Shopsortids.TrimEnd(',').TrimStart(',').Split(',');
                        if (itemIds != null && itemIds.Length > 0)
                        {
                            foreach (var str in itemIds)
                            {
                                string itemSortId =  "," + str + ",";
                                if (strShopSortIds.IndexOf(itemSortId) >= 0)
                                {
                                    has = true;
                                    break;
                                }
                            }
                        }
                    }

                    // Items with no sort, or none in the list, are removed, and i-- keeps the
                    // following item from being skipped.
                    if (!has)
                    {
                        shopItems.RemoveAt(i);
                        i--;
                    }
                    has = false;
                }
            }


            return shopItems;
        }

        /// <summary>
        /// Soft delete that sets Del to 1 on rows with this onlinekey instead of removing them.
        /// </summary>
        public void DeleteItem(string onlinekey)
        {
            Shop_item shopItem = new Shop_item();
            shopItem.Del = 1;
            Session.UpdateByWhere<Shop_item>(shopItem, " onlinekey={0} ", onlinekey);
        }

        #endregion

        /// <summary>
        /// 根根onlinekey获取shopitem
        /// </summary>
        /// <param name="onlinekey"></param>
        /// <returns></returns>
        public Shop_item GetShopItemByOnlinekey(string onlinekey)
        {
            // Returns the first match regardless of del, so soft-deleted items are still found.
            var shopItem=Session.GetFristEntityByWhere<Shop_item>("onlinekey={0}", onlinekey);
            
            return shopItem;
        }

    }
}
