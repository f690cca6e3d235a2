/*
 * Reads and writes transfer records, together with the items, tasks, child tasks and wait-download
 * items around them, through the Session inherited from CommonBaseDao. CreateSpTransferRecord
 * builds one record per source item with every target sort field empty, and UpdateTransDetail
 * later fills them in. Whether a record counts as assigned depends only on targetSortId: above 0
 * is assigned, 0 or NULL is not. GetSysId and GetShopId read their values back from the first
 * stored record, so they give real ids only after records exist. Comma-separated id strings are
 * reduced to plain integers before they are spliced into IN clauses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.TransSort.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransSort.Dao
{
    internal class TransSortDao : CommonBaseDao, ITransSortDao
    {
        #region ITransSortDao 成员

        /// <summary>
        /// "1=1" is an always-true condition, because the Session query methods take a where
        /// string.
        /// </summary>
        public int GetTransferRecordCount()
        {
            return Session.GetCount<Sp_transferRecord>("1=1");
        }

        /// <summary>
        /// New records start at 0 (see CreateSpTransferRecord), so this count rises as sorts are
        /// assigned; rows with a NULL targetSortId are not counted.
        /// </summary>
        public int GetHasAssignedSortItemCount()
        {
            return Session.GetCount<Sp_transferRecord>("targetSortId>0 ");   
        }

        /// <summary>
        /// The order clause is appended to the where text, so rows come back sorted by source sort
        /// id ascending.
        /// </summary>
        public IList<Sp_transferRecord> GetAllTranferRecord()
        {
            return Session.GetEntityListByWhere<Sp_transferRecord>("1=1 order by sourcesortid asc");
        }

        /// <summary>
        /// 获取符合条件的采分转移记录
        /// </summary>
        /// <param name="fields">字段名数组，最少1个字段，如果字段数组为空或长度小于1，则返回方法GetAllTranferRecord()返回的结果</param>
        /// <returns></returns>
        public IList<Sp_transferRecord> GetAllTranferRecord(string[] fields)
        {
            if (fields == null || fields.Length < 1)
            {
                return GetAllTranferRecord();
            }
            try
            {
                // Unlike the parameterless overload, no order clause is added here.
                return Session.GetEntityListByWhere<Sp_transferRecord>("1=1", null, fields);
            }
            catch (Exception ex)
            {
                // Any failure is logged and answered with the full parameterless result, so
                // callers get all records rather than an exception.
                Log.WriteLog(ex);
                return GetAllTranferRecord();
            }
        }

        /// <summary>
        /// Only the first record whose sourceItemId matches is returned, and any further records
        /// for the same item are ignored.
        /// </summary>
        public Sp_transferRecord GetTransferResortd(int sourceItemId)
        {
            return Session.GetFristEntityByWhere<Sp_transferRecord>("sourceItemId={0}", sourceItemId);
        }

        /// <summary>
        /// NULL and 0 both count as unassigned here, so for non-negative ids this list and
        /// GetHasAssignedSortItemCount split the table between them.
        /// </summary>
        public IList<Sp_transferRecord> GetNotAssingedSortTranferRecords()
        {
            return Session.GetEntityListByWhere<Sp_transferRecord>("(targetSortId=0 or targetSortId is null)");
        }


        /// <summary>
        /// Every column of the row whose id equals transferRecord.Id is written from the passed
        /// entity.
        /// </summary>
        public void UpdateTransDetail(Sp_transferRecord transferRecord)
        {
            Session.UpdateByWhere<Sp_transferRecord>(transferRecord, "id={0}", transferRecord.Id);            
        }

        /// <summary>
        /// Only Sp_transferRecord rows are deleted, namely all of those with this sourceItemId; the
        /// error is logged and then rethrown to the caller.
        /// </summary>
        public void DeleteTransferRecordAndItems(int sourceItemId)
        {
            var session = Session;
            try
            {
                session.DeleteByWhere<Sp_transferRecord>("sourceItemId={0}", sourceItemId);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Runs unconditional SQL, so every transfer record is removed and GetSysId and GetShopId
        /// then return 0.
        /// </summary>
        public void DeleteAllTransferRecord()
        {
            var session = Session;
            try
            {
                session.ExecuteNonQuery("delete from Sp_transferRecord"); 
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                throw ex;
            }
        }

        public IList<Sp_item> GetAllSpItemByTaskId(int taskId)
        {
            var session = Session;
            var spItemList = session.GetEntityListByWhere<Sp_item>("taskId={0}", taskId);
            return spItemList;
        }

        /// <summary>
        /// Inserts the task, points the child task at the new task id, saves it by key and commits
        /// both together; any failure rolls back and rethrows.
        /// </summary>
        public int CreateTransferTask(Sp_task spTask, Sp_childTask spChildTask)
        {
            var session = Session;

            try
            {
                // Id is read from the entity that Insert returns, so both Taskid and the return
                // value carry the stored task's key.
                spTask = session.Insert<Sp_task>(spTask);

                spChildTask.Taskid = spTask.Id;
                session.UpdateByKey<Sp_childTask>(spChildTask);

                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                throw ex;
            }
            return spTask.Id;
        }

        public Sp_childTask GetChildTaskByTaskId(int taskId)
        {
            var session = Session;
            var spChildTask = session.GetFristEntityByWhere<Sp_childTask>("taskId={0}", taskId);
            return spChildTask;
        }

        /// <summary>
        /// Null or empty lists return before any shop lookup; otherwise one record is inserted per
        /// item, so 3 items give 3 inserts, all listed by GetNotAssingedSortTranferRecords.
        /// </summary>
        public void CreateSpTransferRecord(IList<Sp_item> spItemList, int shopId, int sysId)
        {
            if (spItemList == null || spItemList.Count <= 0)
            {
                return;
            }

            var session = Session;

            try
            {
                // The shop is looked up once, and its Sysid becomes Targetsysid on every record in
                // the batch.
                var shopEntity = ShopData.GetShopById(shopId);
                Sp_transferRecord transferRecord = null;
                foreach (Sp_item spItem in spItemList)
                {
                    transferRecord = new Sp_transferRecord();
                    transferRecord.Sourceitemid = spItem.Id;
                    transferRecord.Sourceitemname = spItem.Name;
                    transferRecord.Sourceitemshowurl = spItem.Showurl;
                    transferRecord.Sourcesortid = spItem.Syssortid;
                    transferRecord.Sourcesortname = spItem.Syssortname;
                    transferRecord.Sszgusername = spItem.Sszgusername;
                    // Target item, shop sort and sort start at 0 or "", so the record stays
                    // unassigned until UpdateTransDetail sets a target sort.
                    transferRecord.Targetitemid = 0;
                    transferRecord.Targetshopid = shopId;
                    transferRecord.Targetshopsortid = 0;
                    transferRecord.Targetshopsortname = "";
                    transferRecord.Targetsortid = 0;
                    transferRecord.Targetsortname = "";
                    transferRecord.Targetsysid = shopEntity.Sysid;

                    session.Insert<Sp_transferRecord>(transferRecord);
                }      
            }
            catch (Exception ex)
            {                
                throw ex;
            }
        }

        /// <summary>
        /// All records from one CreateSpTransferRecord call share the same Targetsysid, so the
        /// first record stands for the batch; an empty table yields 0.
        /// </summary>
        public int GetSysId()
        {
            var session = Session;
            var record = session.GetFristEntityByWhere<Sp_transferRecord>("1=1");
            if (record == null)
            {
                return 0;
            }
            return record.Targetsysid;              
        }

        /// <summary>
        /// Same lookup as GetSysId, but it returns the target shop id, and 0 when no record exists.
        /// </summary>
        public int GetShopId()
        {
            var session = Session;
            var record = session.GetFristEntityByWhere<Sp_transferRecord>("1=1");
            if (record == null)
            {
                return 0;
            }
            return record.Targetshopid;           
        }

        public IList<Qq_precedence> GetQQPrecedenceList(int shopId)
        {
            return Session.GetEntityListByWhere<Qq_precedence>("shopId={0}", shopId);
        }

        public IList<Sp_item> GetSpItemListByItemIdList(string itemIds)
        {
            if (string.IsNullOrEmpty(itemIds))
            {
                return null;
            }
            // Only re-formatted integers reach the where text, so an input of "12, '7',x" becomes
            // "id in(12,7)".
            itemIds = ToSafeIdList(itemIds);
            // This check is needed because no parseable id would leave "id in()", which is not
            // valid SQL.
            if (itemIds.Length == 0)
            {
                return null;
            }
            string where = "id in(" + itemIds + ")";
            return Session.GetEntityListByWhere<Sp_item>(where, "name", "code", "photo");
        }

        public void DeleteRepeatSpitemList(string itemIds)
        {
            if (string.IsNullOrEmpty(itemIds))
            {
                return;
            }
            // The same sanitising as GetSpItemListByItemIdList is applied before sourceItemId
            // values go into the IN clause.
            itemIds = ToSafeIdList(itemIds);
            if (itemIds.Length == 0)
            {
                return;
            }
            string where = "sourceItemId in(" + itemIds + ")";
            Session.DeleteByWhere<Sp_transferRecord>(where);

        }

        /// <summary>
        /// Splits on commas, trims whitespace and then single quotes, and keeps only parts that
        /// parse as int; for example " 5 ,'08',abc,,-3" becomes "5,8,-3", and input with no valid
        /// part becomes "".
        /// </summary>
        private static string ToSafeIdList(string itemIds)
        {
            var ids = new List<string>();
            foreach (string part in itemIds.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim().Trim('\''), out id))
                {
                    // Writing the parsed int back as text means only digits and a minus sign
                    // appear in the result.
                    ids.Add(id.ToString());
                }
            }
            return string.Join(",", ids.ToArray());
        }

        public Sp_item GetSpItemById(int itemId)
        {
            return Session.GetFristEntityByWhere<Sp_item>("id={0}", itemId);
        }

        /// <summary>
        /// A null or empty key does nothing; otherwise the matching wait-download item is marked
        /// Deleted rather than removed.
        /// </summary>
        public void DeleteSpWaitDownItemByOnlinekey(string onlinekey)
        {
            var session = Session;
            if (!string.IsNullOrEmpty(onlinekey))
            {
                try
                {
                    // The transaction starts before the read, so the state check and the update
                    // commit as one unit.
                    session.BeginTransaction();
                    var spWaitDownItem = session.GetFristEntityByWhere<Sp_waitDownloadItem>("onlineKey={0}", onlinekey);
                    // Rows already in the Deleted state are not rewritten.
                    if (spWaitDownItem != null && spWaitDownItem.Downloadstate != (int)Enu_sp_waitDownloadItemState.Deleted)
                    {
                        spWaitDownItem.Downloadstate = (int)Enu_sp_waitDownloadItemState.Deleted;
                        session.UpdateByKey<Sp_waitDownloadItem>(spWaitDownItem);
                    }
                    // The commit also runs when nothing was updated, so the transaction opened
                    // above is always closed.
                    session.Commit();
                }
                catch (Exception ex) 
                {
                    // The error is logged and rolled back but not rethrown, so callers cannot tell
                    // that the item was left unchanged.
                    Log.WriteLog(ex);
                    session.Rollback();
                }
            }
        }

        public Sp_task GetTaskById(int taskId)
        {
            var session = Session;
            
            var spItemTask = session.GetEntityByKey<Sp_task>(taskId);
            return spItemTask;
        }
        #endregion
    }




}
