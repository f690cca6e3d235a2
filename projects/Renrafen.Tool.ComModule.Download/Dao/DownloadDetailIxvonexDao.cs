/*
 * Saves a downloaded product and its child rows, and replaces or updates a shop's queue of items
 * waiting to be downloaded. Each product save inserts the product row first and takes the Id from
 * that insert. It then stamps that Id into the category, content, picture, property and
 * sale-property rows (plus a food-security row in two overloads) and inserts them in one
 * transaction. The overloads that take a link row call the matching transactional save first, then
 * insert the link row on its own once that save has returned. The queue methods clear rows by shop
 * id and insert a new batch, or update rows by online key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Download.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Download.Dao
{
    /// <summary>
    /// Every method reaches the database through the Session inherited from CommonBaseDao.
    /// </summary>
    public class DownloadDetailIxvonexDao : CommonBaseDao, IDownloadDetailIxvonexDao
    {
        /// <summary>
        /// All rows are written in one transaction; any exception is logged, rolled back and
        /// rethrown to the caller.
        /// </summary>
        public void SaveDownloadResult(Sp_item spItem, Sp_sysSort spSysSort, Sp_itemContent spItemContent, IList<Sp_pictures> lstSpPictures, IList<Sp_property> lstSourceSpProperty, IList<Sp_sellProperty> lstSourceSpSellProperty)
        {
            // Filled from the product insert; every child row below receives this value as its
            // Itemid.
            int iItemId = 0;
            if (spItem == null)
            {
                // A null product returns before any transaction opens, so the child rows passed
                // with it are dropped without a log entry.
                return;
            }

            Session session = base.Session;  
            try
            {
                session.BeginTransaction();
                //向数据库添加记录
                spItem.Modifydate = System.DateTime.Now;
                // The product has to be inserted first, because the Id on the object Insert
                // returns is the key every child row is tagged with.
                iItemId = session.Insert(spItem).Id;

                // The category and content rows are optional; a null one is skipped and the rest
                // still save.
                if (spSysSort != null)
                {
                    spSysSort.Itemid = iItemId;
                    spSysSort.Modifytime = System.DateTime.Now;
                    session.Insert(spSysSort);
                }

                if (spItemContent != null)
                {
                    spItemContent.Itemid = iItemId;
                    spItemContent.Modifydate = System.DateTime.Now;
                    session.Insert(spItemContent);
                }

                // Every picture gets the parent key before the batch insert; a null or empty list
                // writes nothing.
                if (lstSpPictures != null && lstSpPictures.Count > 0)
                {
                    foreach (Sp_pictures netPicture in lstSpPictures)
                    {
                        netPicture.Itemid = iItemId;
                    }
                    session.InsertList(lstSpPictures);
                }

                //保存产品属性
                if (lstSourceSpProperty != null && lstSourceSpProperty.Count > 0)
                {
                    // Now is read once per row, so the timestamps within one batch can differ
                    // slightly.
                    foreach (Sp_property spProperty in lstSourceSpProperty)
                    {
                        spProperty.Itemid = iItemId;
                        spProperty.Modifytime = System.DateTime.Now;
                    }
                    session.InsertList(lstSourceSpProperty);
                }

                //保存销售属性
                if (lstSourceSpSellProperty != null && lstSourceSpSellProperty.Count > 0)
                {
                    foreach (Sp_sellProperty spSellProperty in lstSourceSpSellProperty)
                    {
                        spSellProperty.Itemid = iItemId;
                        spSellProperty.Modifytime = System.DateTime.Now;
                    }
                    session.InsertList(lstSourceSpSellProperty);
                }
                // Commit runs only after every insert above has succeeded; any throw jumps to the
                // rollback instead.
                session.Commit();
            }
            catch (Exception err)
            {
                Renrafen.CommonUtil.Log.WriteLog("保存阿里巴巴货品信息出错", err);
                session.Rollback();
                // The bare throw rethrows the original exception with its stack trace, so callers
                // see the real insert failure.
                throw;

            }
        }
        /// <summary>
        /// The marketplace link row is inserted after the transaction has already committed, so
        /// it is not part of it.
        /// </summary>
        public void SaveDownloadResult(Sp_item spItem, Sp_sysSort spSysSort, Sp_itemContent spItemContent, IList<Sp_pictures> lstSpPictures, IList<Sp_property> lstSourceSpProperty, IList<Sp_sellProperty> lstSourceSpSellProperty, Sp_ixvonexItem spIxvonexItem)
        {
            SaveDownloadResult(spItem, spSysSort, spItemContent, lstSpPictures, lstSourceSpProperty, lstSourceSpSellProperty);
            // spItem.Id is read after the save; if the save rolled back, its exception propagates
            // and no link row is written.
            if (spIxvonexItem != null && spItem != null)
            {
                spIxvonexItem.Itemid = spItem.Id;
                // A failure here cannot undo the product rows, which are already committed.
                base.Session.Insert(spIxvonexItem);
            }
        }
        //更新spWaitDownloadItem
        public void UpdateSpWaitDownloadItem(Sp_waitDownloadItem spWaitDownloadItem)
        {
            // Rows are matched on Onlinekey, not on a primary key, so every queued row sharing
            // that key receives this item's values.
            base.Session.UpdateByWhere(spWaitDownloadItem, "onlinekey={0}", spWaitDownloadItem.Onlinekey);
        }
        //保存待下货品
        public void SaveSpWaitDownloadItem(IList<Sp_waitDownloadItem> spWaitDownloadItemList)
        {
            Session session = base.Session;
            try
            {
                session.BeginTransaction();
                // Only the first entry's Shopid picks which rows are cleared. For example, Shopid
                // 7 deletes shop 7's queue, and then all entries are inserted even if some carry
                // another shop. An empty or null list throws here and ends in the catch.
                int iShopId = spWaitDownloadItemList[0].Shopid;
                if (iShopId > 0)
                {
                    session.DeleteByWhere<Sp_waitDownloadItem>("shopId={0}", iShopId);
                }
                else
                {
                    // A Shopid of 0 or below clears the whole waiting table before the insert.
                    session.DeleteByWhere<Sp_waitDownloadItem>("1=1");
                }
                session.InsertList(spWaitDownloadItemList);
                session.Commit();
            }
            catch (Exception err)
            {
                // The error is logged and swallowed, so the caller cannot tell that the old queue
                // was kept.
                session.Rollback();
                Renrafen.CommonUtil.Log.WriteLog(err);
            }

        }


        /// <summary>
        /// Same flow as the six-argument save, with a food-security row inserted right after the
        /// category row.
        /// </summary>
        public void SaveDownloadResult(Sp_item spItem, Sp_sysSort spSysSort, Sp_itemContent spItemContent, IList<Sp_pictures> lstSpPictures, IList<Sp_property> lstSourceSpProperty, IList<Sp_sellProperty> lstSourceSpSellProperty, Sp_foodSecurity spFoodSecruity)
        {
            int iItemId = 0;
            if (spItem == null)
            {
                return;
            }

            Session session = base.Session;  
            try
            {
                session.BeginTransaction();
                //向数据库添加记录
                spItem.Modifydate = System.DateTime.Now;
                iItemId = session.Insert(spItem).Id;

                if (spSysSort != null)
                {
                    spSysSort.Itemid = iItemId;
                    spSysSort.Modifytime = System.DateTime.Now;
                    session.Insert(spSysSort);
                }
                // Unlike the other child rows, this one gets only the parent key and no timestamp.
                if (spFoodSecruity!= null)
                {
                    spFoodSecruity.Itemid = iItemId;
                    session.Insert(spFoodSecruity);
                }
                if (spItemContent != null)
                {
                    spItemContent.Itemid = iItemId;
                    spItemContent.Modifydate = System.DateTime.Now;
                    session.Insert(spItemContent);
                }

                if (lstSpPictures != null && lstSpPictures.Count > 0)
                {
                    foreach (Sp_pictures netPicture in lstSpPictures)
                    {
                        netPicture.Itemid = iItemId;
                    }
                    session.InsertList(lstSpPictures);
                }

                //保存产品属性
                if (lstSourceSpProperty != null && lstSourceSpProperty.Count > 0)
                {
                    foreach (Sp_property spProperty in lstSourceSpProperty)
                    {
                        spProperty.Itemid = iItemId;
                        spProperty.Modifytime = System.DateTime.Now;
                    }
                    session.InsertList(lstSourceSpProperty);
                }

                //保存销售属性
                if (lstSourceSpSellProperty != null && lstSourceSpSellProperty.Count > 0)
                {
                    foreach (Sp_sellProperty spSellProperty in lstSourceSpSellProperty)
                    {
                        spSellProperty.Itemid = iItemId;
                        spSellProperty.Modifytime = System.DateTime.Now;
                    }
                    session.InsertList(lstSourceSpSellProperty);
                }
                session.Commit();
            }
            catch (Exception err)
            {
                Renrafen.CommonUtil.Log.WriteLog("保存阿里巴巴货品信息出错", err);
                session.Rollback();
                throw;

            }
        }
        /// <summary>
        /// Chains to the food-security save, then adds the link row after that commit, the same way
        /// the seven-argument link overload does.
        /// </summary>
        public void SaveDownloadResult(Sp_item spItem, Sp_sysSort spSysSort, Sp_itemContent spItemContent, IList<Sp_pictures> lstSpPictures, IList<Sp_property> lstSourceSpProperty, IList<Sp_sellProperty> lstSourceSpSellProperty, Sp_ixvonexItem spIxvonexItem, Sp_foodSecurity spFoodSecurity)
        {
            SaveDownloadResult(spItem, spSysSort, spItemContent, lstSpPictures, lstSourceSpProperty, lstSourceSpSellProperty, spFoodSecurity);
            if (spIxvonexItem != null && spItem != null)
            {
                spIxvonexItem.Itemid = spItem.Id;
                base.Session.Insert(spIxvonexItem);
            }
        }
    }
}
