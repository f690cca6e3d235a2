/*
 * Reads and writes product rows, their content, pictures, sale properties and video-detail rows
 * through the inherited Session, with many item queries filtered by the current login user's name.
 * Multi-step changes (deleting an item with its video details, updating an item with its
 * high-index pictures, replacing all pictures of an item) run in one transaction on a single
 * Session reference. On any exception they roll back and log, and do not rethrow. Picture rows are
 * read by picIndex range: below 6, from 6 up, or from 10 up. In the item-content view, indexes 10
 * to 15 are remapped to 0 to 5. History rows are built from the items named by a list of video
 * details.
 */
using System;
using Renrafen.CommonUtil;
using jalrero.CreateVideo.Common;
using Renrafen.DataUtil;
using jalrero.CreateVideo.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using jalrero.CreateVideo.ViewEntity;

namespace jalrero.CreateVideo.Dao
{
    public class CreateVideoDao : CommonBaseDao, IDao.ICreateVideoDao
    {
        /// <summary>
        /// 返回item表数据
        /// </summary>
        /// <param name="itemid"></param>
        /// <returns></returns>
        public Sp_itemContent GetItemContent(int itemid)
        {
            return Session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", new object[] { itemid }, true);
        }


        /// <summary>
        /// 根据ID返回一条商品信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_item GetBySp_item(int itemId)
        {
            // The user-name condition limits the lookup to items stored under the current login
            // user, so an id owned by another user is not matched.
            return Session.GetFristEntityByWhere<Sp_item>("id={0} and renrafenUserName={1}", new object[] { itemId, CurrentLoginUser.UserName }, true);
        }


        /// <summary>
        /// 根据Id修改sp_item
        /// </summary>
        /// <returns></returns>
        public void UpdateSp_itemById(Sp_item spitem)
        {
            // Writes spitem's fields over the row matching both its Id and the current user's
            // name; if that pair matches no row, nothing changes.
            Session.UpdateByWhere<Sp_item>(spitem, "id={0} and renrafenUserName={1}", new object[] { spitem.Id, CurrentLoginUser.UserName });
        }

        /// <summary>
        /// 取出Sp_item表所有商品
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSp_ItemList()
        {
            return Session.GetEntityListByWhere<Sp_item>("renrafenUserName={0}", new object[] { CurrentLoginUser.UserName });
        }

        /// <summary>
        /// 根据ID删除商品,删除视频明细
        /// </summary>
        /// <param name="id"></param>
        public void DeleteSpitemById(int id)
        {
            Session Session = this.Session;//事务与其中的语句用同一连接
            try
            {
                // The item row and its video-detail rows are deleted together: both commit, or a
                // failure rolls both back.
                Session.BeginTransaction();
                Session.DeleteByWhere<Sp_item>("id={0}", new object[] { id });
                Session.DeleteByWhere<VideoDetails>("itemId={0}", new object[] { id });
                Session.Commit();

            }
            catch (Exception ex)
            {
                // The failure is not passed to the caller; after the rollback the exception is
                // only written to the log.
                Session.Rollback();
                Log.WriteLog(ex);
            }
        }



        /// <summary>
        /// 对SPitem表的商品进行修改同时修改sppictures
        /// </summary>
        /// <returns></returns>
        public void UpdateSpItemAndSpPictures(Sp_item item, IList<Sp_pictures> listpic)
        {
            Session Session = this.Session;//事务与其中的语句用同一连接
            try
            {
                Session.BeginTransaction();
                // Reloads the stored row and copies only the two sync fields and the shop sort
                // names onto it, so other fields of the passed item are not written.
                Sp_item spItem = Session.GetFristEntityByWhere<Sp_item>("id={0} and renrafenUserName={1}", new object[] { item.Id, CurrentLoginUser.UserName });
                if (spItem != null)
                {
                    spItem.Synchdetail = item.Synchdetail;
                    spItem.Synchstate = item.Synchstate;
                    spItem.Shopsortnames = item.Shopsortnames;
                    Session.UpdateByWhere<Sp_item>(spItem, "id={0} and renrafenUserName={1}", new object[] { spItem.Id, CurrentLoginUser.UserName });
                }
                // Pictures with picindex 10 or above are removed and the passed list is inserted
                // even when no item row matched above; rows with picindex below 10 are kept.
                Session.DeleteByWhere<Sp_pictures>("itemId={0} and picindex >=10 ", new object[] { item.Id });
                foreach (Sp_pictures pic in listpic)
                {
                    Session.Insert<Sp_pictures>(pic);
                }
                Session.Commit();
            }
            catch (Exception ex)
            {
                Session.Rollback();
                Log.WriteLog(ex);
            }

        }

        /// <summary>
        /// A null or empty name returns every item row with no user filter; otherwise a substring
        /// match is used, e.g. "tea" becomes the pattern "%tea%".
        /// </summary>
        public IList<Sp_item> GetSerachLikeNameSpitem(string searchName)
        {
            if (string.IsNullOrEmpty(searchName))
            {
                return this.Session.GetEntityListByWhere<Sp_item>(null, null);
            }
            else
            {
                return this.Session.GetEntityListByWhere<Sp_item>("name like {0}", new object[] { "%" + searchName + "%" });
            }
        }

        public VideoDetails GetVideoDetailsByOnlinkey(string onlinekey)
        {
            return Session.GetFristEntityByWhere<VideoDetails>("onlinekey={0}", new object[] { onlinekey });
        }


        public IList<VideoDetails> GetVideoDetailsList()
        {
            return Session.GetEntityListByWhere<VideoDetails>(null, null);
        }


        public void InserVideoDetails(VideoDetails videoDetails)
        {
            Session.Insert<VideoDetails>(videoDetails);
        }

        /// <summary>
        /// 根据onlinekey删除视频细节
        /// </summary>
        /// <param name="onlinekey"></param>
        public void DeleteVideoDetails(string onlinekey)
        {
            Session.DeleteByWhere<VideoDetails>("onlinekey={0}", new object[] { onlinekey });
        }

        /// <summary>
        /// Overload that removes all video details of one item rather than one online key.
        /// </summary>
        public void DeleteVideoDetails(int itemId)
        {
            Session.DeleteByWhere<VideoDetails>("itemId={0}", new object[] { itemId });
        }

        public void DeleteAllVideoDetails()
        {
            Session.DeleteByWhere<VideoDetails>(null, null);
        }

        /// <summary>
        /// Same empty-versus-substring rule as GetSerachLikeNameSpitem, applied to video details.
        /// </summary>
        public IList<VideoDetails> GetVideoDetails(string searchName)
        {
            if (string.IsNullOrEmpty(searchName))
            {
                return Session.GetEntityListByWhere<VideoDetails>(null, null);
            }
            else
            {
                return Session.GetEntityListByWhere<VideoDetails>("name like {0}", new object[] { "%" + searchName + "%" });
            }
        }

        /// <summary>
        /// 根据商品ID查找PIC
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetSpPictrues(int itemId)
        {
            return Session.GetEntityListByWhere<Sp_pictures>("itemId={0}", new object[] { itemId },true);
        }

        /// <summary>
        /// 根据ID查找sp_property中的销售属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetSpPropertyPic(int itemId)
        {
            return Session.GetEntityListByWhere<Sp_property>("itemId={0} and isSellPro = 1", new object[] { itemId },true);
        }


        /// <summary>
        /// 根据视频明细插入历史数据
        /// </summary>
        /// <param name="list"></param>
        public void InsertHistoryDataByTransferList(IList<VideoDetails> list)
        {
            // Collects positive item ids into a comma list, e.g. ids 5, 0, 7 give "5,7," and then
            // "5,7" after the trim; ids of 0 or less are skipped.
            string itemIdStr = string.Empty;
            foreach (VideoDetails item in list)
            {
                if (item.ItemId > 0)
                {
                    itemIdStr += item.ItemId + ",";
                }
            }
            IList<Sp_item> spItemList = new List<Sp_item>();

            itemIdStr = itemIdStr.TrimEnd(new char[] { ',' });
            // With no usable id, no query runs and no history is written.
            if (string.IsNullOrEmpty(itemIdStr))
            {
                return;
            }
            // The ids are placed directly into the in-list text while the user name goes in as a
            // parameter; only items whose sszgusername is the current user become history.
            spItemList = Session.GetEntityListByWhere<Sp_item>("id in (" + itemIdStr + ") and sszgusername={0}", new object[] { CurrentLoginUser.UserName });
            if (spItemList.Count <= 0)
            {
                return;
            }
            InsertHistoryDataBySpItemList(spItemList);

        }


        /// <summary>
        /// Builds one history row per item, copying its URL, code, name, online key, shop and sys
        /// ids and stamping the current time and user, then inserts all rows in a single InsertList
        /// call.
        /// </summary>
        private void InsertHistoryDataBySpItemList(IList<Sp_item> spItemList)
        {
            List<Historydata> historyList = new List<Historydata>();
            Historydata history = null;
            foreach (Sp_item item in spItemList)
            {
                history = new Historydata();
                history.Detailurl = item.Showurl;
                history.Itemcode = item.Code;
                history.Itemname = item.Name;
                history.Modifytime = DateTime.Now;
                history.Onlinekey = item.Onlinekey;
                history.Shopid = item.Shopid;
                history.Sszgusername = CurrentLoginUser.UserName;
                history.Sysid = item.Sysid;
                historyList.Add(history);
            }
            Session.InsertList<Historydata>(historyList);
        }
        /// <summary>
        /// 根据itemId取出主图地址
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetMainPicList(int itemId)
        {
            return Session.GetEntityListByWhere<Sp_pictures>("itemId={0} and picIndex<6", new object[] { itemId });
        }

        /// <summary>
        /// Returns pictures with picIndex 6 or above in picIndex order; if none qualify, the
        /// query's own list is returned unchanged, which then holds only lower indexes or nothing.
        /// </summary>
        public IList<Sp_pictures> GetSpPicturesByPicIndexList(int itemId)
        {
            IList<Sp_pictures> detailPicturesList = new List<Sp_pictures>();
            // The ordering clause is carried inside the where text, so rows arrive in ascending
            // picIndex order.
            IList<Sp_pictures> spPicList = Session.GetEntityListByWhere<Sp_pictures>("itemId={0} order by picIndex", new object[] { itemId });
            if (spPicList != null && spPicList.Count > 0)
            {
                foreach (Sp_pictures pic in spPicList)
                {
                    if (pic.Picindex >= 6)
                    {
                        detailPicturesList.Add(pic);
                    }
                }
                if (detailPicturesList.Count > 0)
                {
                    return detailPicturesList;
                }
                return spPicList;
            }
            return spPicList;

        }

        public ItemPicViewEntity GetItemContentWithPicsByIds(int itemId)
        {
            ItemPicViewEntity entity = new ItemPicViewEntity();
            Sp_item spItem = new Sp_item();
            // This lookup filters by the sszgusername column, whereas GetBySp_item filters by
            // renrafenUserName.
            spItem = Session.GetFristEntityByWhere<Sp_item>("id={0} and sszgusername={1}", new object[] { itemId, CurrentLoginUser.UserName });

            Sp_itemContent spItemContent = new Sp_itemContent();
            spItemContent = Session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", new object[] { itemId });

            IList<Sp_pictures> spPicList = new List<Sp_pictures>();
            // Pictures with picIndex above 9 take precedence; indexes 10 to 15 are rewritten to 0
            // to 5 in memory only (e.g. 12 becomes 2), and higher ones keep their value. When no
            // such rows exist, the rows below 6 are used instead.
            spPicList = Session.GetEntityListByWhere<Sp_pictures>("itemId={0} and picIndex>9", new object[] { itemId });
            if (spPicList.Count > 0)
            {
                foreach (Sp_pictures pic in spPicList)
                {
                    switch (pic.Picindex)
                    {
                        case 10:
                            pic.Picindex = 0;
                            break;
                        case 11:
                            pic.Picindex = 1;
                            break;
                        case 12:
                            pic.Picindex = 2;
                            break;
                        case 13:
                            pic.Picindex = 3;
                            break;
                        case 14:
                            pic.Picindex = 4;
                            break;
                        case 15:
                            pic.Picindex = 5;
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                spPicList = Session.GetEntityListByWhere<Sp_pictures>("itemId={0} and picIndex<6", new object[] { itemId });
            }

            // If no item matches, the entity is returned empty even when pictures were found;
            // content is filled only when a content row exists.
            if (spItem != null)
            {
                entity.ItemId = spItem.Id;
                entity.ItemName = spItem.Name;
                if (spItemContent != null)
                {
                    entity.ItemContent = spItemContent.Content;
                }
                // The cast succeeds only if the Session returned a List<Sp_pictures>; any other
                // IList type throws InvalidCastException.
                entity.spPictureList = (List<Sp_pictures>)spPicList;

            }
            return entity;

        }


        /// <summary>
        /// 更新/插入 Sp_pictures
        /// </summary>
        /// <param name="spPic"></param>
        public void UpdateSppictures(Sp_pictures spPic)
        {
            try
            {
                // Looks for an existing row with the same item and picIndex. If one exists, it is
                // overwritten only when spPic has positive Id and Itemid, and otherwise nothing is
                // written. If none exists, spPic is inserted.
                IList<Sp_pictures> spPicTureList = Session.GetEntityListByWhere<Sp_pictures>("itemId={0} and picIndex={1}", new object[] { spPic.Itemid, spPic.Picindex });
                if (spPicTureList != null && spPicTureList.Count > 0)
                {

                    if (spPic != null && spPic.Id > 0 && spPic.Itemid > 0)
                    {
                        Session.UpdateByWhere<Sp_pictures>(spPic, "picIndex={0} and itemId={1}", new object[] { spPic.Picindex, spPic.Itemid });
                    }
                }
                else
                {
                    Session.Insert<Sp_pictures>(spPic);
                }
            }
            catch (Exception ex)
            {
                // This path uses no transaction; errors are only logged.
                Log.WriteLog(ex);
            }
        }


        public void UpdateSppictures(List<Sp_pictures> spPicList)
        {
            Session Session = this.Session;//事务与其中的语句用同一连接
            try
            {
                Session.BeginTransaction();
                // The item id is taken from the first element, so the list must be non-empty and
                // hold one item's pictures. An empty list throws here, and the exception is rolled
                // back and logged. Every stored picture of that item is deleted before the new
                // ones are inserted.
                Session.DeleteByWhere<Sp_pictures>("itemId={0}", new object[] { spPicList[0].Itemid });
                foreach (Sp_pictures item in spPicList)
                {
                    // Clones are inserted instead of the passed objects, and a null clone is
                    // skipped.
                    Sp_pictures pic = item.Clone();
                    if (pic != null)
                    {
                        Session.Insert<Sp_pictures>(pic);
                    }
                }
                Session.Commit();
            }
            catch (Exception ex)
            {
                Session.Rollback();
                Log.WriteLog(ex);
            }
        }

    }
}
