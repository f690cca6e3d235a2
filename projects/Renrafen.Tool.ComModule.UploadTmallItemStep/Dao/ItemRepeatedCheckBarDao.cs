/*
 * Builds the list of a task's items for the duplicate check and tests each item against the items
 * already stored for its shop. NeedCheckRepeatSpitemList maps each non-deleted Sp_item of the task
 * to a CheckRepeatSpitemViewEntity. ItemIsExistInShop searches Shop_item by shop plus name or
 * code. On a match it writes the matched item's code, name, photo, URL and online key into the
 * same entity, so the caller gets both the true/false answer and the matched details.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IDao;
using Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;


namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Dao
{
    /// <summary>
    /// 检测商品重复提示【数据访问类】
    /// </summary>
    public class ItemRepeatedCheckBarDao : CommonBaseDao, IItemRepeatedCheckBarDao
    {
        /// <summary>
        /// 获取检测商品列表
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public IList<CheckRepeatSpitemViewEntity> NeedCheckRepeatSpitemList(int taskId)
        {
            IList<CheckRepeatSpitemViewEntity> returnNeedCheckRepeatSpitemList = new List<CheckRepeatSpitemViewEntity>();
            // Only these five columns are loaded, so every other Sp_item field is left at its
            // default in the mapping below.
            IList<Sp_item> needCheckRepeatSpitemList = Session.GetEntityListByWhere<Sp_item>("taskId = {0} and del=0", new object[] { taskId }, new string[] { "id", "name", "code", "photo","shopId"});

            foreach (Sp_item spitem in needCheckRepeatSpitemList)
            {
                CheckRepeatSpitemViewEntity checkRepeatSpitemViewEntity = new CheckRepeatSpitemViewEntity();
                checkRepeatSpitemViewEntity.ItemCode = spitem.Code;
                checkRepeatSpitemViewEntity.ItemId = spitem.Id;
                checkRepeatSpitemViewEntity.ItemName = spitem.Name;
                checkRepeatSpitemViewEntity.Photo = spitem.Photo;
                checkRepeatSpitemViewEntity.ShopId = spitem.Shopid;
                returnNeedCheckRepeatSpitemList.Add(checkRepeatSpitemViewEntity);
            }
            return returnNeedCheckRepeatSpitemList;
        }

        /// <summary>
        /// 判断商品是否在店铺商品中存在， 重复返回true， 不重复返回false
        /// </summary>
        /// <param name="needCheckRepeatSpitem"></param>
        /// <returns></returns>
        public bool ItemIsExistInShop(CheckRepeatSpitemViewEntity needCheckRepeatSpitem)
        {
            int shopId = needCheckRepeatSpitem.ShopId;
            string itemName = needCheckRepeatSpitem.ItemName;
            string itemCode = needCheckRepeatSpitem.ItemCode;

            // The method returns false without querying when the shop id is 0, or when both name
            // and code are empty. For example, ShopId 5 with name "" and code null returns false.
            if (shopId == 0 || (String.IsNullOrEmpty(itemName) && String.IsNullOrEmpty(itemCode)))
            {
                return false;
            }

            Shop_item existingItem = null;

            // With no code, the match is on name alone. With a code, either field may match. For
            // example, an empty name with code "A1" still searches, and matches a shop item whose
            // code is "A1".
            string whereRule = @"shopId={0} and name={1}";
            object[] pmValueCollection = new object[] { shopId,itemName};
            if (!String.IsNullOrEmpty(itemCode))
            {
                whereRule = @"shopId={0} and (name={1} or code={2})";
                pmValueCollection = new object[] { shopId, itemName,itemCode };
            }
            // Only the first matching row is taken, so when several shop items match, the details
            // of only one are copied back.
            existingItem = Session.GetFristEntityByWhere<Shop_item>(whereRule, pmValueCollection);

            if (existingItem != null)
            {
                // The matched item's values are written into the argument itself, so the caller's
                // entity changes as a side effect.
                needCheckRepeatSpitem.OnlineItemCode = existingItem.Code;
                needCheckRepeatSpitem.OnlineItemName = existingItem.Name;
                needCheckRepeatSpitem.OnlinePhoto = existingItem.Photo;
                needCheckRepeatSpitem.Url = existingItem.Showurl;
                needCheckRepeatSpitem.OnlineKey = existingItem.Onlinekey;
                return true;
            }
            return false;
        }

    }
}
