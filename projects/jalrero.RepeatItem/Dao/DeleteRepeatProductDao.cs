/*
 * Removes duplicate listings found by a check. The list methods group Sp_repeatItem rows under
 * their Sp_repeatRecord, with one inner list per record. DeleteRepeatItem chooses the platform
 * from the record's Sysid and removes the listing online. Only if that succeeds does it clean up
 * the local rows, in this order: Shop_item, the repeat item, the record's Repeatnum, the record
 * itself once its group is spent, and then the Sp_task counters.
 */
using System;
using System.Collections.Generic;
using jalrero.RepeatItem.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.RepeatItem.Dao
{
    public class DeleteRepeatProductDao:CommonBaseDao,IDao.IDeleteRepeatProductDao,Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// Returns one inner list per Sp_repeatRecord of the task, each filled by its own query on
        /// repeatRecordId. A task with no records gives an empty outer list, not null.
        /// </summary>
        public IList<IList<Sp_repeatItem>> GetAllRepeateItemList(int taskId) 
        {
            IList<IList<Sp_repeatItem>> itemListAllList = new List<IList<Sp_repeatItem>>();
            IList<Sp_repeatRecord> recordList = Session.GetEntityListByWhere<Sp_repeatRecord>("taskId = {0}",taskId);
            IList<Sp_repeatItem> itemList = null;
            if (recordList != null && recordList.Count > 0)
            {
                foreach (Sp_repeatRecord record in recordList)
                {
                    itemList = new List<Sp_repeatItem>();
                    itemList = Session.GetEntityListByWhere<Sp_repeatItem>("repeatRecordId =" + record.Id);
                    itemListAllList.Add(itemList);
                }
            }
            return itemListAllList;
        }

        /// <summary>
        /// Groups the same way as GetAllRepeateItemList, but picks records by their own ids instead
        /// of by task. Ids [3, 7] build "3,7," in the loop, which Trim cuts to "3,7", giving the
        /// clause id in (3,7).
        /// </summary>
        public IList<IList<Sp_repeatItem>> GetRepeateItemListByIds(IList<int> IdList)
        {
            string strWhere = string.Empty;
            IList<IList<Sp_repeatItem>> itemListAllList = new List<IList<Sp_repeatItem>>();
            if (IdList.Count > 0)
            {
                foreach (int id in IdList)
                {
                    strWhere += id + ",";
                }
                strWhere = strWhere.Trim(',');
            }
            IList<Sp_repeatRecord> recordList = Session.GetEntityListByWhere<Sp_repeatRecord>("id in (" + strWhere + ")");
            IList<Sp_repeatItem> itemList = null;           
            if (recordList != null && recordList.Count > 0)
            {
                foreach (Sp_repeatRecord record in recordList)
                {
                    itemList = new List<Sp_repeatItem>();
                    itemList = Session.GetEntityListByWhere<Sp_repeatItem>("repeatRecordId =" + record.Id);
                    itemListAllList.Add(itemList);
                }
            }
            return itemListAllList;
        }

        /// <summary>
        /// Returns a flat list of items chosen by item id rather than by record. A null or empty
        /// IdList returns an empty list without querying.
        /// </summary>
        public IList<Sp_repeatItem> GetRepeatItemListByIdList(IList<int>IdList)
        {
            string strWhere = string.Empty;
            IList<Sp_repeatItem> itemList = new List<Sp_repeatItem>();
            if (IdList != null && IdList.Count > 0)
            {
                foreach (int id in IdList)
                {
                    strWhere += id + ",";
                }
                strWhere = strWhere.TrimEnd(',');
                itemList = Session.GetEntityListByWhere<Sp_repeatItem>("id in ("+strWhere+")" );
            }
            return itemList;
        }

        /// <summary>
        /// Deletes one duplicate listing online and then in the local tables. An unknown itemId
        /// returns quietly. A failed platform call leaves isDeleted false, and so does a Sysid
        /// other than 1 or 2, so nothing local changes.
        /// </summary>
        public void DeleteRepeatItem(int itemId)
        {
            bool isDeleted = false;
            Sp_repeatRecord record = null;
            Sp_repeatItem item = Session.GetEntityByKey<Sp_repeatItem>(itemId);            
            if (item == null)
            {
                return;
            }
            record = Session.GetEntityByKey<Sp_repeatRecord>(item.Repeatrecordid);
            if (record != null)
            {
                // Sysid 1 goes to the Taobao delete and Sysid 2 to the Paipai delete, both with
                // the shop id stored on the record.
                if (record.Sysid == 1)
                {
                    isDeleted = DeleteTaobaoItem(item,record.Shopid);
                }
                else if (record.Sysid == 2)
                {
                    isDeleted = DeletePaipaiItem(item, record.Shopid);
                }
                if (isDeleted)
                {
                    Session.DeleteByWhere<Renrafen.Tool.ComModule.DbEntity.Shop_item>("onlineKey ='" + EscapeSqlValue(item.Onlinekey) + "'");
                    Session.DeleteByKey<Sp_repeatItem>(item.Id);

                    // Repeatnum is lowered and saved before the group check, so a record that
                    // survives holds the count of its remaining items.
                    record.Repeatnum = record.Repeatnum - 1;
                    Session.UpdateByKey<Sp_repeatRecord>(record);
                    // The group is spent once at most one item remains. With 3 items, deleting one
                    // leaves 2 and the record stays. With 2 items, deleting one leaves 1, so the
                    // record is deleted and the task's Num drops by one.
                    IList<Sp_repeatItem> repeatItemList = Session.GetEntityListByWhere<Sp_repeatItem>("repeatRecordId={0}", item.Repeatrecordid);
                    if (repeatItemList == null || repeatItemList.Count <= 1)
                    {
                        Session.DeleteByKey<Sp_repeatRecord>(item.Repeatrecordid);
                        Renrafen.Tool.ComModule.DbEntity.Sp_task spTask = Session.GetEntityByKey<Renrafen.Tool.ComModule.DbEntity.Sp_task>(record.Taskid);
                        spTask.Num = spTask.Num - 1;
                        Session.UpdateByKey<Renrafen.Tool.ComModule.DbEntity.Sp_task>(spTask);
                    }      
                    // If the task has no records left, its Uploadstate becomes 2. This runs after
                    // the record delete above, so a group just removed counts as gone.
                    IList<Sp_repeatRecord>recordList = Session.GetEntityListByWhere<Sp_repeatRecord>("taskId={0}", record.Taskid);
                    if (recordList == null || recordList.Count == 0)
                    {
                        Renrafen.Tool.ComModule.DbEntity.Sp_task spTask = Session.GetEntityByKey<Renrafen.Tool.ComModule.DbEntity.Sp_task>(record.Taskid);
                        spTask.Uploadstate = 2;
                        Session.UpdateByKey<Renrafen.Tool.ComModule.DbEntity.Sp_task>(spTask);
                        return;
                    }
                }
            }
            else
            {
                // With no record the platform is unknown. The Taobao delete is used with the shop
                // id of the first Shop_item that has this online key, and local Shop_item rows are
                // removed only if it succeeds. No repeat item, record or task row is touched on
                // this path.
                IList<Renrafen.Tool.ComModule.DbEntity.Shop_item> shopItemList = Session.GetEntityListByWhere<Renrafen.Tool.ComModule.DbEntity.Shop_item>("onlineKey ={0}", item.Onlinekey);
                if (shopItemList != null && shopItemList.Count > 0)
                {
                    isDeleted=DeleteTaobaoItem(item,shopItemList[0].Shopid);
                    if (isDeleted)
                    {
                        Session.DeleteByWhere<Renrafen.Tool.ComModule.DbEntity.Shop_item>("onlineKey ='" + EscapeSqlValue(item.Onlinekey) + "'");
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the listing is gone. Onlinekey is converted to the numeric item id; an
        /// exception from that conversion or from the call is logged and returns false.
        /// </summary>
        private bool DeleteTaobaoItem(Sp_repeatItem item,int shopId)
        {
            bool isSuccess = true;
            Top.Api.Request.ItemDeleteRequest request = new Top.Api.Request.ItemDeleteRequest();
            Top.Api.Response.ItemDeleteResponse response = null;
            try
            {
                request.NumIid = DataConvert.ToLong(item.Onlinekey);
                response = Renrafen.ToolBox.Tool.ToolServer.Taobao.Item.Delete(request,shopId);
                if (response.IsError)
                {
                    // An error whose sub-message reports the item as already deleted still counts
                    // as success, so the local cleanup goes ahead. The message is logged either
                    // way.
                    if (response.SubErrMsg == "该商品已被删除")
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        isSuccess = false;
                    }
                    Log.WriteLog(response.SubErrMsg);
                }
            }
            catch (Exception exp)
            {
                Log.WriteLog(exp.Message);
                isSuccess = false;
            }
            return isSuccess;
        }

        /// <summary>
        /// Does not remove the listing outright: it sets the state to IS_PRE_DELETE through
        /// UploadEditItemState, keyed by Onlinekey. An error response or an exception is logged and
        /// returns false.
        /// </summary>
        private bool DeletePaipaiItem(Sp_repeatItem item, int shopId)
        {
            bool isSuccess = true;
            try
            {
                Open.Paipai.Request.EditItemStateDTO editItemState = new Open.Paipai.Request.EditItemStateDTO();
                editItemState.ItemCode = item.Onlinekey;
                editItemState.ItemState = "IS_PRE_DELETE";
                Open.Paipai.Request.UploadEditItemStateRequest request = new Open.Paipai.Request.UploadEditItemStateRequest(editItemState);
                new Open.Paipai.Business.Item();
                Open.Paipai.Response.UploadEditItemStateResponse response = Renrafen.ToolBox.Tool.ToolServer.Paipai.Item.UploadEditItemState(request, shopId);
                if (response.IsError)
                {
                    isSuccess = false;
                    Log.WriteLog(response.ErrMsg);
                }

            }
            catch (Exception exp)
            {
                Log.WriteLog(exp.Message);
                isSuccess = false;
            }
            return isSuccess;
        }
    }
}
