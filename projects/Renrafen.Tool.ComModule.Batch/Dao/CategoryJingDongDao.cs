/*
 * Loads items by id and replaces each item's shop categories in a single transaction.
 * GetSpItemList fetches items one key at a time and drops keys that do not resolve. SaveChange
 * takes a map of item to category list. For each item it deletes the old category rows, inserts
 * the given ones, and writes the new ids and names back onto the item. Any failure logs the error,
 * rolls back the whole batch and rethrows, so a partial save never commits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 类目操作
    /// </summary>
    public class CategoryJingDongDao : CommonBaseDao, ICategoryJingDongDao, IShopSortPaipaiDao, IShopSortTaobaoDao
    {
        /// <summary>
        /// 根据宝贝ids获取宝贝列表
        /// </summary>
        /// <param name="itemIds">宝贝id集合</param>
        /// <returns>宝贝列表</returns>
        public IList<Sp_item> GetSpItemList(IList<int> itemIds)
        {
            IList<Sp_item> spItemList = new List<Sp_item>();
            // A null or empty input gives an empty list, never null.
            if (itemIds == null || itemIds.Count <= 0)
            {
                return spItemList;
            }
            Session session = Session;
            foreach (int itemId in itemIds)
            {
                Sp_item spItem = session.GetEntityByKey<Sp_item>(itemId,
                    new string[] { "id", "name", "shopId", "shopSortNames" });

                // Missing items or ids of zero or less are skipped, so the result can be shorter
                // than itemIds.
                if(spItem != null && spItem.Id > 0)
                {
                    spItemList.Add(spItem);
                }
            }
            return spItemList;
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="spItemAndSpShopSortListDic">宝贝和宝贝自定义类目</param>
        public void SaveChange(Dictionary<Sp_item, IList<Sp_shopSort>> spItemAndSpShopSortListDic)
        {
            if (spItemAndSpShopSortListDic == null || spItemAndSpShopSortListDic.Count <= 0)
            {
                return;
            }
            Session session = Session;
            try
            {
                session.BeginTransaction();
                foreach (KeyValuePair<Sp_item, IList<Sp_shopSort>> keyValue in spItemAndSpShopSortListDic)
                {
                    StringBuilder shopSortids = new StringBuilder();
                    StringBuilder shopSortNames = new StringBuilder();
                    Sp_shopSort shopSort = new Sp_shopSort();
                    // Deleting first makes the list a full replacement rather than an addition. A
                    // null or empty list just clears the item's categories and blanks both summary
                    // fields.
                    session.DeleteByWhere<Sp_shopSort>("itemId={0}", keyValue.Key.Id);

                    if (keyValue.Value != null &&keyValue.Value.Count >0)
                    {
                        foreach (Sp_shopSort sp_shopSort in keyValue.Value)
                        {
                            shopSort = session.Insert<Sp_shopSort>(sp_shopSort);
                            // Ids are wrapped in commas at both ends, e.g. ids 5 and 9 give
                            // ",5,9,". The id comes from the entity Insert returns, not from the
                            // input.
                            shopSortids.Append(",");
                            shopSortids.Append(shopSort.Shopsortid);

                            shopSortNames.Append(sp_shopSort.Shopsort);
                            shopSortNames.Append(",");
                        }
                        shopSortids.Append(",");
                    }
                    keyValue.Key.Shopsortids = shopSortids.ToString();
                    // Names take a trailing comma each, trimmed here, e.g. "A,B,", becomes "A,B".
                    keyValue.Key.Shopsortnames = shopSortNames.ToString().Trim(',');
                    session.UpdateByKey<Sp_item>(keyValue.Key);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                // Rollback also undoes earlier items in the map, so no item keeps deleted
                // categories without their replacements.
                Log.WriteLog(ex);
                //回滚
                session.Rollback();
                throw ex;
            }
        }
    }
}
