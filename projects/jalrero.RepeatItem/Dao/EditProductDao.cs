/*
 * Uploads a corrected name or code for a duplicate listing to its platform and, on success,
 * resolves the duplicate locally. SaveAndUploadName and SaveAndUploadCode follow one path. They
 * load the item's Sp_repeatRecord and choose the Taobao or Paipai upload by Sysid. They then
 * update the first matching Shop_item, delete the repeat item, and run the same record and task
 * bookkeeping as DeleteRepeatItem. The two Check methods report whether a name or code already
 * exists among Shop_item rows.
 */
using System;
using System.Collections.Generic;
using jalrero.RepeatItem.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.RepeatItem.Dao
{
    public class EditProductDao : CommonBaseDao, IDao.IEditProductDao, Renrafen.ToolBox.Common.IDaoBase
    {
        public Sp_repeatItem GetRepeatItemById(int itemId)
        {
            return Session.GetEntityByKey<Sp_repeatItem>(itemId);
        }

        /// <summary>
        /// Expects item.Itemname to already hold the new name. Nothing is written locally unless
        /// the upload succeeds, and a Sysid other than 1 or 2 leaves isSuccess false. Every
        /// exception is logged and not rethrown, so the caller gets no success or failure signal.
        /// </summary>
        public void SaveAndUploadName(Sp_repeatItem item)
        {
            try
            {
                bool isSuccess = false;
                Sp_repeatRecord record = null;
                // A null item returns before any database or platform call.
                if (item == null)
                {
                    return;
                }
                record = Session.GetEntityByKey<Sp_repeatRecord>(item.Repeatrecordid);
                if (record.Sysid == 1)
                {
                    isSuccess = UploadTaobaoItemName(item, record.Shopid);
                }
                else if (record.Sysid == 2)
                {
                    isSuccess = UploadPaipaiItemName(item, record.Shopid);
                }
                if (isSuccess)
                {
                    // Looks up by online key; if several rows share the key, only the first gets
                    // the new name.
                    IList<Renrafen.Tool.ComModule.DbEntity.Shop_item> shopItemList = Session.GetEntityListByWhere<Renrafen.Tool.ComModule.DbEntity.Shop_item>("onlineKey ='" + EscapeSqlValue(item.Onlinekey) + "'");
                    if (shopItemList != null && shopItemList.Count > 0)
                    {
                        shopItemList[0].Name = item.Itemname;
                        Session.UpdateByKey<Renrafen.Tool.ComModule.DbEntity.Shop_item>(shopItemList[0]);
                    }
                    // The repeat item is deleted whether or not a local shop item exists, and
                    // Repeatnum below drops with it.
                    Session.DeleteByKey<Sp_repeatItem>(item.Id);
                    // Repeatnum is saved before the group check, so a record that survives counts
                    // only its remaining items.
                    record.Repeatnum = record.Repeatnum - 1;
                    Session.UpdateByKey<Sp_repeatRecord>(record);

                    IList<Sp_repeatItem> repeatItemList = Session.GetEntityListByWhere<Sp_repeatItem>("repeatRecordId={0}", item.Repeatrecordid);
                    // At most one item left means the group is resolved. With 2 items, fixing one
                    // leaves 1, so the record is deleted and the task's Num drops by one.
                    if (repeatItemList == null || repeatItemList.Count <= 1)
                    {
                        Session.DeleteByKey<Sp_repeatRecord>(item.Repeatrecordid);
                        Renrafen.Tool.ComModule.DbEntity.Sp_task spTask = Session.GetEntityByKey<Renrafen.Tool.ComModule.DbEntity.Sp_task>(record.Taskid);
                        spTask.Num = spTask.Num - 1;
                        Session.UpdateByKey<Renrafen.Tool.ComModule.DbEntity.Sp_task>(spTask);
                    }
                    // A task with no records left gets Uploadstate 2, the same value the delete
                    // path sets.
                    IList<Sp_repeatRecord> recordList = Session.GetEntityListByWhere<Sp_repeatRecord>("taskId={0}", record.Taskid);
                    if (recordList == null || recordList.Count == 0)
                    {
                        Renrafen.Tool.ComModule.DbEntity.Sp_task spTask = Session.GetEntityByKey<Renrafen.Tool.ComModule.DbEntity.Sp_task>(record.Taskid);
                        spTask.Uploadstate = 2;
                        Session.UpdateByKey<Renrafen.Tool.ComModule.DbEntity.Sp_task>(spTask);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// Same flow and failure handling as SaveAndUploadName, except that item.Itemcode is
        /// uploaded and then copied to the Shop_item's Code.
        /// </summary>
        public void SaveAndUploadCode(Sp_repeatItem item)
        {
            try
            {
                bool isSuccess = false;
                Sp_repeatRecord record = null;
                if (item == null)
                {
                    return;
                }
                record = Session.GetEntityByKey<Sp_repeatRecord>(item.Repeatrecordid);
                if (record.Sysid == 1)
                {
                    isSuccess = UploadTaobaoItemCode(item, record.Shopid);
                }
                else if (record.Sysid == 2)
                {
                    isSuccess = UploadPaipaiItemCode(item, record.Shopid);
                }
                if (isSuccess)
                {
                    IList<Renrafen.Tool.ComModule.DbEntity.Shop_item> shopItemList = Session.GetEntityListByWhere<Renrafen.Tool.ComModule.DbEntity.Shop_item>("onlineKey ='" + EscapeSqlValue(item.Onlinekey) + "'");
                    if (shopItemList != null && shopItemList.Count > 0)
                    {
                        shopItemList[0].Code = item.Itemcode;
                        Session.UpdateByKey<Renrafen.Tool.ComModule.DbEntity.Shop_item>(shopItemList[0]);
                    }
                    Session.DeleteByKey<Sp_repeatItem>(item.Id);
                    record.Repeatnum = record.Repeatnum - 1;
                    Session.UpdateByKey<Sp_repeatRecord>(record);

                    IList<Sp_repeatItem> repeatItemList = Session.GetEntityListByWhere<Sp_repeatItem>("repeatRecordId={0}", item.Repeatrecordid);
                    // As in the name and delete paths, Num on the task is lowered here when
                    // the group is removed.
                    if (repeatItemList == null || repeatItemList.Count<=1)
                    {
                        Session.DeleteByKey<Sp_repeatRecord>(item.Repeatrecordid);
                        Renrafen.Tool.ComModule.DbEntity.Sp_task spTask = Session.GetEntityByKey<Renrafen.Tool.ComModule.DbEntity.Sp_task>(record.Taskid);
                        spTask.Num = spTask.Num - 1;
                        Session.UpdateByKey<Renrafen.Tool.ComModule.DbEntity.Sp_task>(spTask);
                    }
                    IList<Sp_repeatRecord> recordList = Session.GetEntityListByWhere<Sp_repeatRecord>("taskId={0}", record.Taskid);
                    if (recordList == null || recordList.Count == 0)
                    {
                        Renrafen.Tool.ComModule.DbEntity.Sp_task spTask = Session.GetEntityByKey<Renrafen.Tool.ComModule.DbEntity.Sp_task>(record.Taskid);
                        spTask.Uploadstate = 2;
                        Session.UpdateByKey<Renrafen.Tool.ComModule.DbEntity.Sp_task>(spTask);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// True when any Shop_item in any shop has exactly this name, since the clause has no shop
        /// filter. Quotes in name are doubled by EscapeSqlValue first.
        /// </summary>
        public bool CheckNameIsExists(string name)
        {
            IList<Renrafen.Tool.ComModule.DbEntity.Shop_item> shopItemList = Session.GetEntityListByWhere<Renrafen.Tool.ComModule.DbEntity.Shop_item>("name= '" + EscapeSqlValue(name) + "'");
            if (shopItemList != null && shopItemList.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same check as CheckNameIsExists, on the code column.
        /// </summary>
        public bool CheckCodeIsExists(string code)
        {
            IList<Renrafen.Tool.ComModule.DbEntity.Shop_item> shopItemList = Session.GetEntityListByWhere<Renrafen.Tool.ComModule.DbEntity.Shop_item>("code= '" + EscapeSqlValue(code) + "'");
            if (shopItemList != null && shopItemList.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends an update that sets only Title and NumIid, the numeric id taken from Onlinekey. An
        /// error response logs SubErrMsg and an exception logs its message; both return false.
        /// </summary>
        private bool UploadTaobaoItemName(Sp_repeatItem item, int shopId)
        {
            bool isSuccess = true;
            try
            {
                Top.Api.Request.ItemUpdateRequest request = new Top.Api.Request.ItemUpdateRequest();
                request.Title = item.Itemname;
                request.NumIid = DataConvert.ToLong(item.Onlinekey);
                Top.Api.Response.ItemUpdateResponse response = Renrafen.ToolBox.Tool.ToolServer.Taobao.Item.Update(request, shopId, false, false);
                if (response.IsError)
                {
                    isSuccess = false;
                    Log.WriteLog(response.SubErrMsg);
                }
            }
            catch (Exception exp)
            {
                isSuccess = false;
                Log.WriteLog(exp.Message);
            }
            return isSuccess;
        }

        /// <summary>
        /// On Paipai the listing is identified by ItemCode, which holds the Onlinekey, while the
        /// new name goes in ItemName. An error response logs ErrMsg.
        /// </summary>
        private bool UploadPaipaiItemName(Sp_repeatItem item, int shopId)
        {
            bool isSuccess = true;
            try
            {
                Open.Paipai.Request.EditItemInfoDTO editItem = new Open.Paipai.Request.EditItemInfoDTO();
                editItem.ItemName = item.Itemname;
                editItem.ItemCode = item.Onlinekey;
                Open.Paipai.Request.UploadEditItemRequest request = new Open.Paipai.Request.UploadEditItemRequest(editItem);
                Open.Paipai.Response.UploadEditItemResponse response = Renrafen.ToolBox.Tool.ToolServer.Paipai.Item.UploadEditItem(request, shopId);
                if (response.IsError)
                {
                    isSuccess = false;
                    Log.WriteLog(response.ErrMsg);
                }

            }
            catch (Exception exp)
            {
                isSuccess = false;
                Log.WriteLog(exp.Message);
            }
            return isSuccess;
        }

        /// <summary>
        /// The code goes into OuterId, the only field set besides NumIid. Failure handling matches
        /// UploadTaobaoItemName.
        /// </summary>
        private bool UploadTaobaoItemCode(Sp_repeatItem item, int shopId)
        {
            bool isSuccess = true;
            try
            {
                Top.Api.Request.ItemUpdateRequest request = new Top.Api.Request.ItemUpdateRequest();
                request.OuterId = item.Itemcode;
                request.NumIid = DataConvert.ToLong(item.Onlinekey);
                Top.Api.Response.ItemUpdateResponse response = Renrafen.ToolBox.Tool.ToolServer.Taobao.Item.Update(request, shopId, false, false);
                if (response.IsError)
                {
                    isSuccess = false;
                    Log.WriteLog(response.SubErrMsg);
                }
            }
            catch (Exception exp)
            {
                isSuccess = false;
                Log.WriteLog(exp.Message);
            }
            return isSuccess;
        }

        /// <summary>
        /// The code goes into ItemLocalCode, because ItemCode here already carries the Onlinekey
        /// that identifies the listing.
        /// </summary>
        private bool UploadPaipaiItemCode(Sp_repeatItem item, int shopId)
        {
            bool isSuccess = true;
            try
            {
                Open.Paipai.Request.EditItemInfoDTO editItem = new Open.Paipai.Request.EditItemInfoDTO();
                editItem.ItemLocalCode = item.Itemcode;
                editItem.ItemCode = item.Onlinekey;
                Open.Paipai.Request.UploadEditItemRequest request = new Open.Paipai.Request.UploadEditItemRequest(editItem);
                Open.Paipai.Response.UploadEditItemResponse response = Renrafen.ToolBox.Tool.ToolServer.Paipai.Item.UploadEditItem(request, shopId);
                if (response.IsError)
                {
                    isSuccess = false;
                    Log.WriteLog(response.ErrMsg);
                }

            }
            catch (Exception exp)
            {
                isSuccess = false;
                Log.WriteLog(exp.Message);
            }
            return isSuccess;
        }
    }
}
