/*
 * Stores one downloaded item and its parts in the tool database. SaveItemDetail opens a single
 * session and transaction. It inserts sp_item first to obtain its id, then stamps that id as
 * Itemid on every child record before inserting it. It commits only after all parts are written;
 * on any exception it rolls back, logs and rethrows. The helpers silently skip parts that are
 * null. The class also updates a wait-download row and adds a generation record in the waiting
 * state for an item.
 */
using System;
using System.Collections.Generic;
using jalrero.CreateVideo.IDao;
using jalrero.CreateVideo.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;

namespace jalrero.CreateVideo.Dao
{
    public class DownLoadItemDetailDao : CommonBaseDao, IDownLoadItemDetailDao, Renrafen.ToolBox.Common.IDaoBase
    {

        /// <summary>
        /// 保存宝贝信息
        /// </summary>
        /// <param name="viewEntity"></param>
        public void SaveItemDetail(ItemDetailTaobaoViewEntity viewEntity)
        {
            // Session is read once into a local because each property read opens a new session.
            // The transaction and every insert must use this same object.
            Session session = this.Session;
            try
            {
                session.BeginTransaction();
                // sp_item must be inserted first, since its returned Id becomes the Itemid of
                // every child row. A null SpItem throws here and the transaction is rolled back.
                int itemId = InsertSpItem(session, viewEntity.SpItem).Id;
                InsertSpFoodSecurity(session, itemId, viewEntity.SpFodSecurity);
                InsertSpPictures(session, itemId, viewEntity.SpPicturesList);
                InsertSpItemContent(session, itemId, viewEntity.SpItemContent);
                InsertSpWirelessDesc(session, itemId, viewEntity.SpWireLessDesc);
                InsertSysShopSort(session, itemId, viewEntity.SpShopSortList);
                InsertSpSysSort(session, itemId, viewEntity.SpSysSort);
                InsertSpPropertyList(session, itemId, viewEntity.SpPropertyList);
                InsertSpSellPropertyList(session, itemId, viewEntity.SpSellPropertyList);
                session.Commit();
            }
            catch (Exception ex)
            {
                // Rollback removes any rows already inserted in this call. The bare throw keeps
                // the original exception and stack for the caller.
                session.Rollback();
                Log.WriteLog(ex);
                throw;
            }
        }

        private  void InsertSpFoodSecurity(Session session, int itemId, Sp_foodSecurity sp_foodSecurity)
        {
            // A food-security part with an empty Factory is treated as absent and is not saved.
            if (sp_foodSecurity == null || string.IsNullOrEmpty(sp_foodSecurity.Factory))
            {
                return;
            }
            sp_foodSecurity.Itemid = itemId;
            session.Insert<Sp_foodSecurity>(sp_foodSecurity);
        }

        private  void InsertSpSellPropertyList(Session session, int itemId, IList<Sp_sellProperty> iList)
        {
            if (iList == null)
            {
                return;
            }
            foreach (Sp_sellProperty sp_sellProperty in iList)
            {
                // Itemid is written onto the caller's own entity objects, so they carry the new id
                // after the call.
                sp_sellProperty.Itemid = itemId;
                session.Insert<Sp_sellProperty>(sp_sellProperty);
            }
        }

        private  void InsertSpPropertyList(Session session, int itemId, IList<Sp_property> iList)
        {
            if (iList == null)
            {
                return;
            }
            foreach (Sp_property sp_property in iList)
            {
                // Names over 100 characters are cut to their first 100. For example, a
                // 120-character name is stored as its first 100 characters.
                if (sp_property.Name != null && sp_property.Name.Length > 100)
                {
                    sp_property.Name = sp_property.Name.Substring(0, 100);
                }
                sp_property.Itemid = itemId;
                session.Insert<Sp_property>(sp_property);
            }
        }

        private  void InsertSpSysSort(Session session, int itemId, Sp_sysSort sp_sysSort)
        {
            if (sp_sysSort == null)
            {
                return;
            }
            sp_sysSort.Itemid = itemId;
            session.Insert<Sp_sysSort>(sp_sysSort);
        }

        private  void InsertSysShopSort(Session session, int itemId, IList<Sp_shopSort> spShopSortList)
        {
            if (spShopSortList == null)
            {
                return;
            }
            foreach (Sp_shopSort sp_shopSort in spShopSortList)
            {
                sp_shopSort.Itemid = itemId;
                session.Insert<Sp_shopSort>(sp_shopSort);
            }
        }

        private  void InsertSpItemContent(Session session, int itemId, Sp_itemContent sp_itemContent)
        {
            if (sp_itemContent == null)
            {
                return;
            }
            sp_itemContent.Itemid = itemId;
            session.Insert<Sp_itemContent>(sp_itemContent);
        }

        private  void InsertSpWirelessDesc(Session session, int itemId, Sp_wirelessDesc spWirelessDesc)
        {
            if (spWirelessDesc == null)
            {
                return;
            }
            spWirelessDesc.Itemid = itemId;
            session.Insert<Sp_wirelessDesc>(spWirelessDesc);
        }

        private  void InsertSpPictures(Session session, int itemId, IList<Sp_pictures> spPicturesList)
        {
            if (spPicturesList == null)
            {
                return;
            }
            foreach (Sp_pictures sp_pictures in spPicturesList)
            {
                sp_pictures.Itemid = itemId;
                session.Insert<Sp_pictures>(sp_pictures);
            }
        }

    
        private  Sp_item InsertSpItem(Session session, Sp_item sp_item)
        {
            if (sp_item == null)
            {
                throw new Exception("系统错误");
            }
            // SaveItemDetail takes the Id from the entity returned here to link the child rows.
            return session.Insert<Sp_item>(sp_item);
        }

        /// <summary>
        /// 更新等待下载表
        /// </summary>
        /// <param name="spWaitDownloadItem"></param>
        public void UpdateSpWaitDownloadItem(Sp_waitDownloadItem spWaitDownloadItem)
        {
            // The row is matched on the entity's own shop id and online key, without the task id.
            // Rows with that key in any task of the shop are updated.
            this.Session.UpdateByWhere<Sp_waitDownloadItem>(spWaitDownloadItem, "shopId={0} and onlineKey={1}", new object[] { spWaitDownloadItem.Shopid, spWaitDownloadItem.Onlinekey });
        }

        /// <summary>
        /// 添加待生成的宝贝
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="item"></param>
        public void AddSpGenerateItem(Renrafen.ToolBox.DbEntity.Sys_shop shop,Sp_item item)
        {
            Sp_generateItem generateItem = new Sp_generateItem();
            generateItem.Detailurl = item.Detailurl;
            // State 0 is the waiting state counted by CreateResultDao.GetGenerateResult.
            generateItem.Generatestate = 0;
            // The name is cut to 50 characters. For example, a 60-character name keeps its first
            // 50.
            if (item.Name.Length > 50)
            {
                generateItem.Name = item.Name.Substring(0, 50);
            }
            else
            {
                generateItem.Name = item.Name;
            }            
            generateItem.Onlinekey = item.Onlinekey;
            generateItem.Shopid = shop.Id;
            generateItem.Sysid = shop.Sysid;
            // The local time of this machine is stored.
            generateItem.Modifytime = DateTime.Now;
            generateItem.Taskid = item.Taskid;
            this.Session.Insert<Sp_generateItem>(generateItem);
        }        
    }
}
