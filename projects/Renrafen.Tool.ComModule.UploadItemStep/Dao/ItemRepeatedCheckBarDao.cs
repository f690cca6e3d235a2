/*
 * Provides the database side of the duplicate-item check. NeedCheckRepeatSpitemList loads a task's
 * Sp_item rows and copies them into view entities. The service then passes each entity back to
 * ItemIsExistInShop one at a time. That method looks for a matching Shop_item in the same shop
 * and, on a match, writes the matched item's online details into the same entity, which the caller
 * keeps as a repeated item.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.UploadItemStep.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.ViewEntity;
namespace Renrafen.Tool.ComModule.UploadItemStep.Dao
{
    /// <summary>
    /// C2C重复产品检测数据访问类
    /// </summary>
    public class ItemRepeatedCheckBarDao : CommonBaseDao, IItemRepeatedCheckBarDao
    {
        #region IItemRepeatedCheckBarDao 成员
        /// <summary>
        /// 获得需要检测的重复的产品。
        /// </summary>
        /// <param name="taskId">任务ID</param>
        /// <returns></returns>
        public IList<Renrafen.Tool.ComModule.UploadItemStep.ViewEntity.CheckRepeatSpitemViewEntity> NeedCheckRepeatSpitemList(int taskId)
        {
            IList<CheckRepeatSpitemViewEntity> result = new List<CheckRepeatSpitemViewEntity>();
            // Only rows with del=0 are read, and only the five listed columns are loaded, so any
            // other Sp_item field stays at its default on these entities.
            IList<Sp_item> spItemList = Session.GetEntityListByWhere<Sp_item>("taskId = {0} and del=0", new object[] { taskId }, new string[] { "id", "name", "code", "photo", "shopId" });
            foreach (Sp_item item in spItemList)
            {
                CheckRepeatSpitemViewEntity checkRepeatSpitem = new CheckRepeatSpitemViewEntity();
                checkRepeatSpitem.ItemCode = item.Code;
                checkRepeatSpitem.ItemId = item.Id;
                checkRepeatSpitem.ItemName = item.Name;
                checkRepeatSpitem.Photo = item.Photo;
                checkRepeatSpitem.ShopId = item.Shopid;
                result.Add(checkRepeatSpitem);
            }
            return result;
        }
        /// <summary>
        /// 需检测的产品是否已存在于店铺产品中。
        /// </summary>
        /// <param name="needCheckRepeatSpitem"></param>
        /// <returns></returns>
        public bool ItemIsExistInShop(CheckRepeatSpitemViewEntity needCheckRepeatSpitem)
        {
            // The entity is both input and output: its shop, name and code are read here, and its
            // Online* and Url fields are filled on a match.
            int shopId = needCheckRepeatSpitem.ShopId;
            String itemName = needCheckRepeatSpitem.ItemName;
            String itemCode = needCheckRepeatSpitem.ItemCode;
            // A shop id of 0, or a missing name and code together, counts as "not repeated"
            // without querying.
            if (shopId == 0 || (String.IsNullOrEmpty(itemName) && String.IsNullOrEmpty(itemCode)))
            {
                return false;
            }
            Shop_item shopItem = null;
            // Name-only match is the default; for shop 5, name "A" and an empty code, the query is
            // shopId=5 and name="A".
            String where = "shopId={0} and name={1}";
            object[] parms = new object[] {shopId,itemName  };
            // With a code present the match widens to name or code, so shop 5, name "A", code "X1"
            // finds an item named "A" or coded "X1".
            if (!String.IsNullOrEmpty(itemCode))
            {
                where = "shopId={0} and (name={1} or code={2})";
                parms = new object[] { shopId, itemName,itemCode };
            }
            // Only the first matching row is used, so when several shop items match, only one
            // supplies the Online* details.
            shopItem = Session.GetFristEntityByWhere<Shop_item>(where, parms);
            if (shopItem != null)
            {
                needCheckRepeatSpitem.OnlineItemCode = shopItem.Code;
                needCheckRepeatSpitem.OnlineItemName = shopItem.Name;
                needCheckRepeatSpitem.OnlinePhoto = shopItem.Photo;
                needCheckRepeatSpitem.Url = shopItem.Showurl;
                needCheckRepeatSpitem.OnlineKey = shopItem.Onlinekey;
                return true;
            }
            return false;
        }

        #endregion
    }
}
