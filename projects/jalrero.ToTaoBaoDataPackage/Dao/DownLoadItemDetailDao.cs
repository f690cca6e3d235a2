/*
 * Saves a downloaded item's details as one transaction. The main item row is inserted first. Its
 * Id is then set on each dependent row before that row is inserted: food security, pictures,
 * content, shop sorts, system sort, properties and sell properties. If any step fails, the
 * transaction is rolled back, the error is logged and the exception is rethrown. The class also
 * updates a wait-download record matched by shop and online key, and inserts a pending generate
 * record built from an item and its shop.
 */
using System;
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.IDao;
using Renrafen.CommonUtil;
using jalrero.ComModule.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.Dao
{
    public class DownLoadItemDetailDao : CommonBaseDao, IDownLoadItemDetailDao
    {
        #region IDownLoadItemDetailDao 成员

        public void SaveItemDetail(jalrero.ToTaoBaoDataPackage.DbEntity.ItemDetailTaobaoViewEntity viewEntity)
        {
            // The session is read once so the transaction and every helper call below use the same
            // session object.
            Session session = Session;
            try
            {
                session.BeginTransaction();
                // The item must be inserted before anything else because every later step needs
                // the Id of the entity that Insert returns. A null item throws here, before any
                // other row is written.
                int itemId = this.InsertSpItem(session, viewEntity.SpItem).Id;
                // Each helper returns without inserting when its part is null, so every part
                // except the main item is optional.
                this.InsertSpFoodSecurity(session, itemId, viewEntity.SpFodSecurity);
                this.InsertSpPictures(session, itemId, viewEntity.SpPicturesList);
                this.InsertSpItemContent(session, itemId, viewEntity.SpItemContent);
                this.InsertSysShopSort(session, itemId, viewEntity.SpShopSortList);
                this.InsertSpSysSort(session, itemId, viewEntity.SpSysSort);
                this.InsertSpPropertyList(session, itemId, viewEntity.SpPropertyList);
                this.InsertSpSellPropertyList(session, itemId, viewEntity.SpSellPropertyList);
                session.Commit();
            }
            catch (Exception ex)
            {
                // Rolling back undoes the inserts already made in this transaction. The bare throw
                // rethrows the exception with its original stack trace after it is logged.
                session.Rollback();
                Log.WriteLog(ex);
                throw;
            }
        }

        private void InsertSpFoodSecurity(Session session, int itemId, Sp_foodSecurity sp_foodSecurity)
        {
            // A food-security part whose Factory is null or empty counts as absent, so no row is
            // written for it.
            if (sp_foodSecurity == null || string.IsNullOrEmpty(sp_foodSecurity.Factory))
            {
                return;
            }
            sp_foodSecurity.Itemid = itemId;
            session.Insert<Sp_foodSecurity>(sp_foodSecurity);
        }

        private void InsertSpSellPropertyList(Session session, int itemId, IList<Sp_sellProperty> iList)
        {
            if (iList == null)
            {
                return;
            }
            // Itemid is set on the caller's own objects, so after the save the passed list points
            // at the new item. An empty list inserts nothing.
            foreach (Sp_sellProperty item in iList)
            {
                item.Itemid = itemId;
                session.Insert<Sp_sellProperty>(item);
            }
        }

        private void InsertSpPropertyList(Session session, int itemId, IList<Sp_property> iList)
        {
            if (iList == null)
            {
                return;
            }
            foreach (Sp_property item in iList)
            {
                // Property names over 100 characters are cut, so a 130-character name is stored as
                // its first 100. Null names pass through unchanged.
                if (item.Name != null && item.Name.Length > 100)
                {
                    item.Name = item.Name.Substring(0, 100);
                }
                item.Itemid = itemId;
                session.Insert<Sp_property>(item);
            }
        }



        private void InsertSpSysSort(Session session, int itemId, Sp_sysSort sp_sysSort)
        {
            if (sp_sysSort == null)
            {
                return;
            }
            sp_sysSort.Itemid = itemId;
            session.Insert<Sp_sysSort>(sp_sysSort);
        }

        private void InsertSysShopSort(Session session, int itemId, IList<Sp_shopSort> spShopSortList)
        {
            if (spShopSortList == null)
            {
                return;
            }
            // Every shop sort in the list becomes its own row linked to the item.
            foreach (Sp_shopSort item in spShopSortList)
            {
                item.Itemid = itemId;
                session.Insert<Sp_shopSort>(item);
            }
        }

        private void InsertSpItemContent(Session session, int itemId, Sp_itemContent sp_itemContent)
        {
            if (sp_itemContent == null)
            {
                return;
            }
            sp_itemContent.Itemid = itemId;
            session.Insert<Sp_itemContent>(sp_itemContent);
        }

        /// <summary>
        /// Same pattern as the other single-row helpers: return on null, otherwise link the row to
        /// the item and insert it.
        /// </summary>
        private void InsertSpWirelessDesc(Session session, int itemId, jalrero.ToTaoBaoDataPackage.DbEntity.Sp_wirelessDesc spWirelessDesc)
        {
            if (spWirelessDesc == null)
            {
                return;
            }
            spWirelessDesc.Itemid = itemId;
            session.Insert<jalrero.ToTaoBaoDataPackage.DbEntity.Sp_wirelessDesc>(spWirelessDesc);
        }

        private void InsertSpPictures(Session session, int itemId, IList<Sp_pictures> spPicturesList)
        {
            if (spPicturesList == null)
            {
                return;
            }
            foreach (Sp_pictures item in spPicturesList)
            {
                item.Itemid = itemId;
                session.Insert<Sp_pictures>(item);
            }
        }

        private Sp_item InsertSpItem(Session session, Sp_item sp_item)
        {
            if (sp_item == null)
            {
                throw new Exception("系统错误");
            }
            // SaveItemDetail reads the Id from this returned entity.
            return session.Insert<Sp_item>(sp_item);
        }

        public void UpdateSpWaitDownloadItem(Renrafen.Tool.ComModule.DbEntity.Sp_waitDownloadItem spWaitDownloadItem)
        {
            // The where clause is filled from the entity's own Shopid and Onlinekey, so every row
            // matching both takes the entity's values.
            Session.UpdateByWhere<Renrafen.Tool.ComModule.DbEntity.Sp_waitDownloadItem>(spWaitDownloadItem, "shopId={0} and onlineKey={1}", spWaitDownloadItem.Shopid, spWaitDownloadItem.Onlinekey);
        }

        /// <summary>
        /// 保存可被生成的记录
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="item"></param>
        public void AddSpGenerateItem(Renrafen.ToolBox.DbEntity.Sys_shop shop, Sp_item item)
        {
            Sp_generateItem generateItem = new Sp_generateItem();
            generateItem.Detailurl = item.Detailurl;
            // A new generate record always starts with Generatestate 0.
            generateItem.Generatestate = 0;
            // Names are capped at 50 characters here, compared with 100 for property names. An
            // 80-character name becomes its first 50; shorter names are copied as they are.
            if (item.Name.Length > 50)
            {
                generateItem.Name = item.Name.Substring(0, 50);
            }
            else
            {
                generateItem.Name = item.Name;
            }
            generateItem.Onlinekey = item.Onlinekey;
            // Shopid and Sysid come from the shop; the other fields are copied from the item.
            generateItem.Shopid = shop.Id;
            generateItem.Sysid = shop.Sysid;
            generateItem.Modifytime = DateTime.Now;
            generateItem.Taskid = item.Taskid;
            // This insert is made directly on Session, outside any transaction begun in this
            // class.
            Session.Insert<Sp_generateItem>(generateItem);
        }

        #endregion
    }
}
