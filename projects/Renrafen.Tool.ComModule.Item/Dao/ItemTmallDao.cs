/*
 * Reads, copies and rewrites a Tmall item's database rows: one Sp_item row keyed by its own id,
 * plus child rows (content, pictures, shop and system categories, properties, sell properties,
 * food security) tied to it by an itemId column. Reads go through the inherited Session one table
 * at a time. CreateTestItem inserts a copy of the item first, takes its new id, and stamps that id
 * on each child row before inserting it, all in one transaction. UpdateItem rewrites an existing
 * item the same way: single-row tables are upserted onto the existing row's id, and list tables
 * are deleted and then reinserted. DeleteTestItem removes an item with its child rows, and
 * UpdateTestItem sets Del to 0 on a created copy.
 */
using System;
	
using System.Collections.Generic;
	
using System.Linq;
	
	
using Renrafen.DataUtil;
	
using Renrafen.CommonUtil;
	
using Renrafen.Tool.ComModule.DbEntity;
	
using Renrafen.Tool.ComModule.Item.IDao;
	
using Renrafen.Tool.ComModule.Item.ViewEntity;
	
using Renrafen.ToolBox.DbEntity;
	
using static Renrafen.ToolBox.Tool.ToolServer;
	
using Renrafen.ToolBox.Common;
	
 
	
namespace Renrafen.Tool.ComModule.Item.Dao
	
{
    /// <summary>
    /// Every member works through the Session property inherited from CommonBaseDao; the write
    /// paths pass their local session to the private helpers, so the helpers' inserts and deletes
    /// share that session's transaction.
    /// </summary>
    class ItemTmallDao : CommonBaseDao, IItemTmallDao
	
    {
	
        #region 获取天猫宝贝相关信息
	
 
	
        public Cp_item GetCpItem(int itemId)
	
        {
	
            Session session = Session;
	
 
	
            // Cp_item is matched on its itemId column rather than its own key, and the first
            // matching row is returned.
            return session.GetFristEntityByWhere<Cp_item>("itemId={0}", itemId);
	
        }
	
 
	
        public Sp_item GetItem(int itemId)
	
        {
	
            Session session = Session;
	
 
	
            // Sp_item is read by primary key, so here itemId is the item row's own id; GetSysShop
            // and UpdateTestItem rely on the same key.
            return session.GetEntityByKey<Sp_item>(itemId);
	
        }
	
 
	
        public IList<Sp_pictures> GetSpPicturesList(int itemId)
	
        {
	
            Session session = Session;
	
 
	
            return session.GetEntityListByWhere<Sp_pictures>("itemId={0}", itemId);
	
        }
	
 
	
        public Sys_shop GetSysShop(int itemId)
	
        {
	
            Session session = Session;
	
 
	
            // There are two lookups: the item row supplies Shopid, which is then resolved through
            // ShopData rather than this session.
            Sp_item item = GetItem(itemId);
	
 
	
            if (item != null)
	
            {
	
                return ShopData.GetShopById(item.Shopid);
	
            }
	
            // With no item row there is no shop, so the caller gets null.
            return null;
	
        }
	
 
	
        public Sp_itemContent GetContent(int itemId)
	
        {
	
            Session session = Session;
	
 
	
            // Only the Content and wirelessdesc column names are passed with the filter, so this
            // read is meant for the content row's description fields.
            Sp_itemContent spItemContent = session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId,
	
                new[] { "Content","wirelessdesc" });
	
 
	
            return spItemContent;
	
        }
	
 
	
        public int GetSysSortId(int itemId)
	
        {
	
            Session session = Session;
	
 
	
            Sp_sysSort sp_sysSort = session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId,
	
                new[] { "Syssortid" });
	
 
	
            // An item with no system category row yields 0; for example, itemId 42 with no
            // Sp_sysSort row returns 0 instead of reading Syssortid from null.
            return sp_sysSort == null ? 0 : sp_sysSort.Syssortid;
	
        }
	
 
	
        public IList<Sp_property> GetSpPropertyList(int itemId)
	
        {
	
            Session session = Session;
	
 
	
            return session.GetEntityListByWhere<Sp_property>("itemId={0}", itemId);
	
        }
	
 
	
        public Sp_foodSecurity GetFoodSecurity(int itemId)
	
        {
	
            Session session = Session;
	
 
	
            return session.GetFristEntityByWhere<Sp_foodSecurity>("itemId={0}", itemId);
	
        }
	
 
	
        public IList<Sp_sellProperty> GetSpSellPropertyList(int itemId)
	
        {
	
            Session session = Session;
	
 
	
            return session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);
	
        }
	
 
	
        #endregion
	
 
	
        #region 保存(创建/更新)测试宝贝
	
 
	
        public int CreateTestItem(ItemTmallTablesInfo itemTmallTablesInfo)
	
        {
	
            // Without an Sp_item there is no parent row for the children, so nothing is written
            // and 0 is returned; callers should treat 0 as "no item created".
            if (itemTmallTablesInfo == null || itemTmallTablesInfo.SpItem == null)
	
            {
	
                return 0;
	
            }
	
 
	
            Session session = Session;
	
 
	
            int itemId = 0;
	
 
	
            try
	
            {
	
                session.BeginTransaction();
	
 
	
                // The parent row must go in first. Its generated id is the itemId each following
                // helper stamps on its rows, and each helper skips its work when this is 0.
                itemId = InsertSpItem(session, itemTmallTablesInfo.SpItem);
	
 
	
                // Child tables are written in this order inside the same transaction. A null or
                // empty part is skipped by its helper instead of failing the copy.
                InsertSpItemContent(session, itemTmallTablesInfo.SpItemContent, itemId);
	
 
	
                InsertSpFoodSecurity(session, itemTmallTablesInfo.SpFoodSecurity, itemId);
	
 
	
                InsertSpPicturesList(session, itemTmallTablesInfo.SpPicturesList, itemId);
	
 
	
                InsertSpShopSortList(session, itemTmallTablesInfo.SpShopSortList, itemId);
	
 
	
                InsertSpSysSort(session, itemTmallTablesInfo.SpSysSort, itemId);
	
 
	
                InsertSpPropertyList(session, itemTmallTablesInfo.SpPropertyList, itemId);
	
 
	
                InsertSpSellPropertyList(session, itemTmallTablesInfo.SpSellPropertyList, itemId);
	
 
	
                // Commit is reached only after every insert above returned; a thrown insert goes
                // to the rollback below instead.
                session.Commit();
	
            }
	
            catch (Exception e)
	
            {
	
                // A failure is logged, the transaction is rolled back, and the exception is
                // rethrown, so no item id is returned.
                Log.WriteLog(e);
	
                session.Rollback();
	
                throw e;
	
            }
	
 
	
            return itemId;
	
        }
	
 
	
        public void DeleteTestItem(int testItemId)
	
        {
	
            Session session = Session;
	
 
	
            try
	
            {
	
                session.BeginTransaction();
	
 
	
                // The parent row is removed by key and the child tables by their itemId column,
                // all within one transaction that either commits or is rolled back.
                session.DeleteByKey<Sp_item>(testItemId);
	
 
	
                session.DeleteByWhere<Sp_itemContent>("itemId={0}", testItemId);
	
 
	
                session.DeleteByWhere<Sp_sellProperty>("itemId={0}", testItemId);
	
                session.DeleteByWhere<Sp_property>("itemId={0}", testItemId);
	
                session.DeleteByWhere<Sp_sysSort>("itemId={0}", testItemId);
	
                session.DeleteByWhere<Sp_shopSort>("itemId={0}", testItemId);
	
                session.DeleteByWhere<Sp_pictures>("itemId={0}", testItemId);
	
                session.DeleteByWhere<Sp_foodSecurity>("itemId={0}", testItemId);
	
                session.DeleteByWhere<Sp_sysSort>("itemId={0}", testItemId);
	
                session.Commit();
	
            }
	
            catch (Exception e)
	
            {
	
                Log.WriteLog(e);
	
                session.Rollback();
	
                throw e;
	
            }
	
        }
	
 
	
        private int InsertSpItem(Session session, Sp_item spItem)
	
        {
	
            if(session == null || spItem == null)
	
            {
	
                return 0;
	
            }
	
 
	
            // The Clone() result is the object that gets its Id reset, both dates set to now and
            // Del set to 1; UpdateTestItem later sets Del back to 0 on the same row.
            spItem = spItem.Clone();
            spItem.Id = 0; // the copy is a new row: the database gives it its own id
	
            spItem.Crtdate = DateTime.Now;
	
            spItem.Modifydate = DateTime.Now;
	
            spItem.Del = 1;
	
 
	
            // The Id of the entity returned by Insert becomes the item id that CreateTestItem
            // hands to every child helper.
            return session.Insert(spItem).Id;
	
        }
	
 
	
        private void InsertSpFoodSecurity(Session session, Sp_foodSecurity sp_foodSecurity,int itemId)
	
        {
	
            // An itemId of 0 or less means the parent insert produced no id, so no food security
            // row is written for a nonexistent item.
            if (session == null || sp_foodSecurity == null || itemId <= 0)
	
            {
	
                return;
	
            }
	
 
	
            // Itemid is overwritten on the passed object, which ties the row to the new item
            // whatever id it carried before.
            sp_foodSecurity.Itemid = itemId;
	
 
	
            session.Insert(sp_foodSecurity);
	
        }
	
 
	
        private void InsertSpItemContent(Session session, Sp_itemContent spItemContent, int itemId)
	
        {
	
            if(session == null || spItemContent == null || itemId <= 0)
	
            {
	
                return;
	
            }
	
 
	
            spItemContent.Itemid = itemId;
	
            // Unlike food security, the content row also gets Modifydate set to now.
            spItemContent.Modifydate = DateTime.Now;
	
 
	
            session.Insert(spItemContent);
	
        }
	
 
	
        private void InsertSpPicturesList(Session session, IList<Sp_pictures> spPicturesList,int itemId)
	
        {
	
            // A null list and an empty list are both treated as nothing to insert.
            if(session == null || spPicturesList == null || spPicturesList.Count <= 0 || itemId <= 0)
	
            {
	
                return;
	
            }
	
 
	
            foreach (Sp_pictures spPictures in spPicturesList)
	
            {
	
                // Each picture is pointed at the new item and inserted one at a time; picture rows
                // get no timestamp here.
                spPictures.Itemid = itemId;
	
 
	
                session.Insert(spPictures);
	
            }
	
        }
	
 
	
        private void InsertSpShopSortList(Session session, IList<Sp_shopSort> spShopSortList, int itemId)
	
        {
	
            if(session == null || spShopSortList == null || spShopSortList.Count <= 0 || itemId <= 0)
	
            {
	
                return;
	
            }
	
 
	
            foreach (Sp_shopSort spShopSort in spShopSortList)
	
            {
	
                // Shop category rows are re-pointed and stamped with the current time, one insert
                // per row.
                spShopSort.Itemid = itemId;
	
                spShopSort.Modifytime = DateTime.Now;
	
 
	
                session.Insert(spShopSort);
	
            }
	
        }
	
 
	
        private void InsertSpSysSort(Session session, Sp_sysSort spSysSort, int itemId)
	
        {
	
            if (session == null || spSysSort == null || itemId <= 0)
	
            {
	
                return;
	
            }
	
 
	
            spSysSort.Itemid = itemId;
	
            spSysSort.Modifytime = DateTime.Now;
	
 
	
            session.Insert(spSysSort);
	
        }
	
 
	
        private void InsertSpPropertyList(Session session, IList<Sp_property> spPropertyList, int itemId)
	
        {
	
            if(session == null || spPropertyList == null || spPropertyList.Count <= 0 || itemId <= 0)
	
            {
	
                return;
	
            }
	
 
	
            foreach (Sp_property spProperty in spPropertyList)
	
            {
	
                spProperty.Itemid = itemId;
	
                spProperty.Modifytime = DateTime.Now;
	
 
	
                session.Insert(spProperty);
	
            }
	
        }
	
 
	
        private void InsertSpSellPropertyList(Session session, IList<Sp_sellProperty> spSellPropertyList, int itemId)
	
        {
	
            if(session == null || spSellPropertyList == null || spSellPropertyList.Count <= 0 || itemId <= 0)
	
            {
	
                return;
	
            }
	
 
	
            foreach (Sp_sellProperty spSellProperty in spSellPropertyList)
	
            {
	
                spSellProperty.Itemid = itemId;
	
                // Sell properties follow the same pattern as properties: new Itemid, fresh
                // Modifytime, one insert each.
                spSellProperty.Modifytime = DateTime.Now;
	
 
	
                session.Insert(spSellProperty);
	
            }
	
        }
	
 
	
        public void UpdateTestItem(int testItemId)
	
        {
	
            // Ids of 0 or less are ignored, which matches the 0 that CreateTestItem returns when
            // nothing was created.
            if(testItemId <= 0)
	
            {
	
                return;
	
            }
	
 
	
            Session session = Session;
	
 
	
            Sp_item spItem = session.GetEntityByKey<Sp_item>(testItemId);
	
 
	
            if(spItem != null)
	
            {
	
                // Only Del changes, replacing the 1 that InsertSpItem gave the copy; if no row has
                // this id, nothing is written.
                spItem.Del = 0;
	
 
	
                session.UpdateByKey(spItem);
	
            }
	
        }
	
 
	
        public void UpdateItem(ItemTmallTablesInfo itemTmallTablesInfo, int itemId)
	
        {
	
            // This is the same guard as CreateTestItem plus a positive target id; otherwise
            // nothing changes.
            if (itemTmallTablesInfo == null || itemTmallTablesInfo.SpItem == null || itemId <= 0)
	
            {
	
                return;
	
            }
	
 
	
            Session session = Session;
	
 
	
            try
	
            {
	
                session.BeginTransaction();
	
 
	
                // Each helper receives the target itemId explicitly, so ids carried on the
                // incoming entities do not decide which item's rows are written.
                UpdateSpItem(session, itemTmallTablesInfo.SpItem, itemId);
	
 
	
                UpdateSpItemContent(session, itemTmallTablesInfo.SpItemContent, itemId);
	
 
	
                UpdateSpFoodSecurity(session, itemTmallTablesInfo.SpFoodSecurity, itemId);
	
 
	
                UpdateSpPicturesList(session, itemTmallTablesInfo.SpPicturesList, itemId);
	
 
	
                UpdateSpShopSortList(session, itemTmallTablesInfo.SpShopSortList, itemId);
	
 
	
                UpdateSpSysSort(session, itemTmallTablesInfo.SpSysSort, itemId);
	
 
	
                UpdateSpPropertyList(session, itemTmallTablesInfo.SpPropertyList, itemId);
	
 
	
                UpdateSpSellPropertyList(session, itemTmallTablesInfo.SpSellPropertyList, itemId);
	
 
	
                session.Commit();
	
            }
	
            catch (Exception e)
	
            {
	
                // On failure the whole update, including the delete-then-insert list rewrites, is
                // rolled back and the exception rethrown.
                Log.WriteLog(e);
	
                session.Rollback();
	
                throw e;
	
            }
	
        }
	
 
	
        private void UpdateSpFoodSecurity(Session session, Sp_foodSecurity sp_foodSecurity, int itemId)
	
        {
	
            if (session == null || sp_foodSecurity == null || itemId <= 0)
	
            {
	
                return;
	
            }
	
 
	
            // The existing row's id is copied onto the incoming object, so InsertOrUpdateByKey
            // overwrites that row instead of adding a second food security row for the item.
            sp_foodSecurity.Id = session.GetFirstIdByWhere<Sp_foodSecurity>("itemId={0}", itemId);
	
            sp_foodSecurity.Itemid = itemId;
	
 
	
            session.InsertOrUpdateByKey(sp_foodSecurity);
	
        }
	
 
	
        private void UpdateSpItem(Session session, Sp_item spItem, int itemId)
	
        {
	
            if(session == null || spItem == null || itemId <= 0)
	
            {
	
                return;
	
            }
	
 
	
            // Modifydate is refreshed, and UpdateByKey is given itemId as the key, so the target
            // item's row is written whatever Id the incoming object holds.
            spItem.Modifydate = DateTime.Now;
	
 
	
            session.UpdateByKey(spItem, itemId);
	
        }
	
 
	
        private void UpdateSpItemContent(Session session, Sp_itemContent spItemContent, int itemId)
	
        {
	
            if (session == null || spItemContent == null || itemId <= 0)
	
            {
	
                return;
	
            }
	
 
	
            // Like UpdateSpFoodSecurity, Itemid is assigned here, so the row is always saved
            // under the given itemId.
            spItemContent.Id = session.GetFirstIdByWhere<Sp_itemContent>("itemId={0}", itemId);
            spItemContent.Itemid = itemId;
	
            // Modifydate is stamped before the upsert, as in InsertSpItemContent.
            spItemContent.Modifydate = DateTime.Now;
	
            session.InsertOrUpdateByKey(spItemContent);
	
        }
	
 
	
        private void UpdateSpPicturesList(Session session, IList<Sp_pictures> spPicturesList, int itemId)
	
        {
	
            // Existing picture rows are read before the delete below, so their Url values are
            // still available.
            IList<Sp_pictures> picturelist = new List<Sp_pictures>();
	
            Dictionary<string, Sp_pictures> pictureDict = new Dictionary<string, Sp_pictures>();
	
            picturelist = session.GetEntityListByWhere<Sp_pictures>("itemId={0}", itemId);
	
            foreach (var item in picturelist)
	
            {
	
                var p = item;
	
                // Rows are keyed by Localpath; when two rows share a path, the first one read is
                // kept.
                if (!pictureDict.ContainsKey(p.Localpath))
	
                {
	
                    pictureDict.Add(p.Localpath, p);
	
                }
	
            }
	
            // Runs before the null check below; a null spPicturesList is skipped here and just
            // clears the pictures.
            foreach (var item in spPicturesList ?? new List<Sp_pictures>())
	
            {
	
                var p = item;
	
                // An incoming picture whose Localpath matches an existing row takes that row's
                // Url; for example, an existing path P with Url U gives the new P picture Url U.
                // Unmatched pictures keep their own Url.
                if (pictureDict.ContainsKey(p.Localpath))
	
                {
	
                    p.Url = pictureDict[p.Localpath].Url;
	
                }
	
            }
	
            // All picture rows for the item are removed and the incoming list is then inserted
            // fresh, so an empty list leaves the item with no pictures.
            session.DeleteByWhere<Sp_pictures>("itemId={0}", itemId);
	
            if(session == null || spPicturesList == null || spPicturesList.Count <= 0 || itemId <= 0)
	
            {
	
                return;
	
            }
	
 
	
            foreach (Sp_pictures spPictures in spPicturesList)
	
            {
	
                spPictures.Itemid = itemId;
	
 
	
                session.Insert(spPictures);
	
            }
	
        }
	
 
	
        private void UpdateSpShopSortList(Session session, IList<Sp_shopSort> spShopSortList, int itemId)
	
        {
	
            // The delete runs before the guard, so a null or empty list clears the item's shop
            // categories instead of leaving them unchanged.
            session.DeleteByWhere<Sp_shopSort>("itemId={0}", itemId);
	
            if(session == null || spShopSortList == null || spShopSortList.Count <= 0 || itemId <= 0)
	
            {
	
                return;
	
            }
	
 
	
            foreach (Sp_shopSort spShopSort in spShopSortList)
	
            {
	
                spShopSort.Itemid = itemId;
	
                spShopSort.Modifytime = DateTime.Now;
	
 
	
                session.Insert(spShopSort);
	
            }
	
        }
	
 
	
        private void UpdateSpSysSort(Session session, Sp_sysSort spSysSort, int itemId)
	
        {
	
            if (session == null || spSysSort == null || itemId <= 0)
	
            {
	
                return;
	
            }
	
            // Like the content upsert, Itemid is assigned here; the existing row's id is
            // reused so at most one system category row is written for the item.
            spSysSort.Id = session.GetFirstIdByWhere<Sp_sysSort>("itemId={0}", itemId);
            spSysSort.Itemid = itemId;
	
            spSysSort.Modifytime = DateTime.Now;
	
            session.InsertOrUpdateByKey(spSysSort);
	
   
	
        }
	
 
	
        private void UpdateSpPropertyList(Session session, IList<Sp_property> spPropertyList, int itemId)
	
        {
	
            // This is the same replace-all pattern: old property rows are deleted, then each
            // incoming one is inserted with the item id and a fresh Modifytime.
            session.DeleteByWhere<Sp_property>("itemId={0}", itemId);
	
            if(session == null || spPropertyList == null || spPropertyList.Count <= 0 || itemId <= 0)
	
            {
	
                return;
	
            }
	
 
	
            foreach (Sp_property spProperty in spPropertyList)
	
            {
	
                spProperty.Itemid = itemId;
	
                spProperty.Modifytime = DateTime.Now;
	
 
	
                session.Insert(spProperty);
	
            }
	
        }
	
 
	
        private void UpdateSpSellPropertyList(Session session, IList<Sp_sellProperty> spSellPropertyList, int itemId)
	
        {
	
            // Sell properties are replaced the same way; a null or empty list leaves the item with
            // none.
            session.DeleteByWhere<Sp_sellProperty>("itemId={0}", itemId);
	
            if(session == null || spSellPropertyList == null || spSellPropertyList.Count <= 0 || itemId <= 0)
	
            {
	
                return;
	
            }
	
 
	
            foreach (Sp_sellProperty spSellProperty in spSellPropertyList)
	
            {
	
                spSellProperty.Itemid = itemId;
	
                spSellProperty.Modifytime = DateTime.Now;
	
 
	
                session.Insert(spSellProperty);
	
            }
	
        }
	
 
	
        #endregion
	
 
	
        #region 获取展示的相关信息
	
 
	
        public IList<Cp_Brand> GetbrandByShopId( int shopId)
	
        {
	
            Session session = Session;
	
 
	
           // Returns every brand row whose shopId column matches.
           IList<Cp_Brand> brandlist=  session.GetEntityListByWhere<Cp_Brand>("shopId = {0}", shopId);
	
            return brandlist;
	
        }
	
 
	
        public Sp_sysSort GetItemSysSort(int itemId)
	
        {
	
            Sp_sysSort sysSort = null;
	
 
	
            sysSort = Session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId);
	
 
	
            // A missing row gives an empty Sp_sysSort instead of null, so callers can read its
            // fields without a null check; its Syssortid is then the type's default.
            if (sysSort == null)
	
            {
	
                sysSort = new Sp_sysSort();
	
            }
	
            return sysSort;
	
        }
	
 
	
        public void CreateTestItemSysSort(Sp_sysSort syssort)
	
        {
	
            // The entity is inserted as given, outside any transaction and without setting Itemid,
            // so the caller must fill in the item id first.
            Session.Insert(syssort);
	
        }
	
 
	
        public void OnClearWire(int itemId)
	
        {
	
            // Loads the item's content row, blanks WirelessDesc and writes the row back by key;
            // the other fields are saved with the values just read.
            Sp_itemContent wire = Session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
	
            wire.WirelessDesc = "";
	
            Session.UpdateByKey(wire);
	
        }
	
        #endregion
	
    }
	
}
