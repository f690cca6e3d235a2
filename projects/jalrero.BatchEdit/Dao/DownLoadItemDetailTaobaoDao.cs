/*
 * Saves one downloaded item's details twice inside a single transaction. The first copy goes under
 * the item's own task and the second under the task whose id is one lower. A transfer record then
 * links the two copies. The private Insert helpers stamp the parent item id onto each child entity
 * and reset its Id to 0 before inserting, and they skip null inputs. A separate method updates a
 * wait-download record matched by shop and online key.
 */
using System;
using System.Collections.Generic;
using Renrafen.DataUtil;
using jalrero.BatchEdit.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool.ToolExtend;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool.ToolScript;
using jalrero.BatchEdit.DbEntity;
using Renrafen.ToolBox.Tool.ToolClient;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Common;
using jalrero.BatchEdit.Common;

namespace jalrero.BatchEdit.Dao
{
    public class DownLoadItemDetailTaobaoDao : CommonBaseDao, IDownLoadItemDetailTaobaoDao, IDaoBase
    {
        public void SaveItemDetail(ItemDetailTaobaoViewEntity viewEntity)
        {
            // The Session getter builds a new session on each read, so it is read once here, and
            // the transaction, every insert and the commit all use that same session.
            Session session = Session;
            int grabItemId = 0;
            try
            {
                session.BeginTransaction();
                //保存抓取商品至新任务
                grabItemId = this.InsertSpItem(session, viewEntity.SpItem).Id;
                this.InsertSpFoodSecurity(session, grabItemId, viewEntity.SpFodSecurity);
                this.InsertSpPictures(session, grabItemId, viewEntity.SpPicturesList);
                this.InsertSpItemContent(session, grabItemId, viewEntity.SpItemContent);
                this.InsertSysShopSort(session, grabItemId, viewEntity.SpShopSortList);
                this.InsertSpSysSort(session, grabItemId, viewEntity.SpSysSort);
                this.InsertSpPropertyList(session, grabItemId, viewEntity.SpPropertyList);
                this.InsertSpSellPropertyList(session, grabItemId, viewEntity.SpSellPropertyList);
                //保存被采集商品到旧任务

                viewEntity.SpItem.Id = 0;
                viewEntity.SpItem.Taskid -= 1;
                int itemId = this.InsertSpItem(session, viewEntity.SpItem).Id;
                this.InsertSpFoodSecurity(session, itemId, viewEntity.SpFodSecurity);
                this.InsertSpPictures(session, itemId, viewEntity.SpPicturesList);
                this.InsertSpItemContent(session, itemId, viewEntity.SpItemContent);
                this.InsertSysShopSort(session, itemId, viewEntity.SpShopSortList);
                this.InsertSpSysSort(session, itemId, viewEntity.SpSysSort);
                this.InsertSpPropertyList(session, itemId, viewEntity.SpPropertyList);
                this.InsertSpSellPropertyList(session, itemId, viewEntity.SpSellPropertyList);

                //保存关联对应关系
                Sp_transferRecord sp_TransferRecord = new Sp_transferRecord();
                sp_TransferRecord.Sourceitemid = itemId;
                sp_TransferRecord.Targetshopid = viewEntity.SpItem.Shopid;
                sp_TransferRecord.Targetsysid = viewEntity.SpItem.Sysid;
                sp_TransferRecord.Targetitemid = grabItemId;
                session.Insert(sp_TransferRecord);
                session.Commit();
            }
            catch (Exception ex)
            {
                // Errors are rolled back, logged and passed on to the caller.
                session.Rollback();
                Log.WriteLog(ex);
                throw;
            }
        }

        #region   =====待下载商品详细数据保存=====
        /// <summary>
        /// A record that is null or has an empty Factory is skipped, so neither copy gets
        /// food-security data in that case.
        /// </summary>
        private void InsertSpFoodSecurity(Session session, int itemId, Sp_foodSecurity sp_foodSecurity)
        {
            if (sp_foodSecurity == null || string.IsNullOrEmpty(sp_foodSecurity.Factory))
                return;
            sp_foodSecurity.Itemid = itemId;
            sp_foodSecurity.Id = 0;
            session.Insert(sp_foodSecurity);
        }

        private void InsertSpSellPropertyList(Session session, int itemId, IList<Sp_sellProperty> iList)
        {
            if (iList == null)
                return;
            foreach (Sp_sellProperty item in iList)
            {
                item.Itemid = itemId;
                item.Id = 0;
                session.Insert(item);
            }
        }

        private void InsertSpPropertyList(Session session, int itemId, IList<Sp_property> iList)
        {
            if (iList == null)
                return;
            foreach (Sp_property item in iList)
            {
                // Names longer than 100 characters keep only their first 100, so a 130-character
                // name loses 30. This changes the shared object, so the second pass inserts the
                // already-shortened name.
                if (item.Name != null && item.Name.Length > 100) {
                    item.Name = item.Name.Substring(0,100);
                }
                item.Itemid = itemId;
                item.Id = 0;
                session.Insert(item);
            }
        }

        private void InsertSpSysSort(Session session, int itemId, Sp_sysSort sp_sysSort)
        {
            if (sp_sysSort == null)
                return;
            sp_sysSort.Itemid = itemId;
            sp_sysSort.Id = 0;
            session.Insert(sp_sysSort);
        }

        private void InsertSysShopSort(Session session, int itemId, IList<Sp_shopSort> spShopSortList)
        {
            if (spShopSortList == null)
                return;
            foreach (Sp_shopSort item in spShopSortList)
            {
                item.Itemid = itemId;
                item.Id = 0;
                session.Insert(item);
            }
        }

        private void InsertSpItemContent(Session session, int itemId, Sp_itemContent sp_itemContent)
        {
            if (sp_itemContent == null)
                return;
            sp_itemContent.Itemid = itemId;
            sp_itemContent.Id = 0;
            session.Insert(sp_itemContent);
        }

        private void InsertSpPictures(Session session, int itemId, IList<Sp_pictures> spPicturesList)
        {
            if (spPicturesList == null)
                return;
            foreach (Sp_pictures item in spPicturesList)
            {
                item.Itemid = itemId;
                item.Id = 0;
                session.Insert(item);
            }
        }

        private Sp_item InsertSpItem(Session session, Sp_item sp_item)
        {
            // Inside SaveItemDetail this throw lands in the catch, which rolls back everything
            // inserted so far.
            if (sp_item == null){
                throw new Exception("系统错误");
            }
            return session.Insert(sp_item);
        }
        #endregion
        #region    更新下载状态

        public void UpdateSpWaitDownloadItem(Sp_waitDownloadItem spWaitDownloadItem)
        {
            // The entity's own Shopid and Onlinekey select the rows to update. This runs on its
            // own session, outside any transaction.
            Session.UpdateByWhere<Sp_waitDownloadItem>(spWaitDownloadItem, "shopId={0} and onlineKey={1}", spWaitDownloadItem.Shopid, spWaitDownloadItem.Onlinekey);
        }
        #endregion
    }

}
