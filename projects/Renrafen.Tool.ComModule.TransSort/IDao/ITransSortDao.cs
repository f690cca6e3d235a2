/*
 * Contract implemented by TransSortDao, adding transfer-record counts, queries and deletes, task
 * and child-task creation, and item and wait-download lookups to the common DAO base.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.TransSort.IDao
{
    internal interface ITransSortDao : ToolBox.Common.ICommonDaoBase
    {
        int GetTransferRecordCount();

        int GetHasAssignedSortItemCount();

        IList<Sp_transferRecord> GetAllTranferRecord();

        Sp_transferRecord GetTransferResortd(int sourceItemId);
        IList<Sp_transferRecord> GetNotAssingedSortTranferRecords();
        void UpdateTransDetail(Sp_transferRecord transferRecord);
        /// <summary>
        /// The implementation matches this value against sourceItemId, not against a record id.
        /// </summary>
        void DeleteTransferRecordAndItems(int itemId);
        void DeleteAllTransferRecord();
        IList<Sp_item> GetAllSpItemByTaskId(int taskId);
        int CreateTransferTask(Sp_task spTask, Sp_childTask spChildTask);
        void CreateSpTransferRecord(IList<Sp_item> spItemList, int shopId, int sysId);
        int GetSysId();
        int GetShopId();
        IList<Qq_precedence> GetQQPrecedenceList(int shopId);

        void DeleteRepeatSpitemList(string itemIds);
        /// <summary>
        /// An empty or null array, or a failing query, gives the same result as the parameterless
        /// overload.
        /// </summary>
        IList<Sp_transferRecord> GetAllTranferRecord(string[] fields);
        IList<Sp_item> GetSpItemListByItemIdList(string itemIds);

        Sp_item GetSpItemById(int itemId);

        /// <summary>
        /// The implementation marks the wait-download item with this online key as deleted, and
        /// does nothing for null or empty.
        /// </summary>
        void DeleteSpWaitDownItemByOnlinekey(string p);

        Sp_task GetTaskById(int taskId);

        Sp_childTask GetChildTaskByTaskId(int taskId);
    }

    
}
