/*
 * Service contract that runs the sort transfer: StartTrans begins it, ProgressChanged reports a
 * count with text, TransEnded signals the end, and Stop and InExc control and reveal a running
 * transfer. It also sets up a transfer: it reads a task's items, creates the transfer task and its
 * records, and finds and deletes repeated items.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;

namespace Renrafen.Tool.ComModule.TransSort.IService
{
    public interface ITransSortService : ToolBox.Common.ICommonServiceBase
    {
        event TransSortProgressChanged ProgressChanged;

        /// <summary>
        /// This uses the same delegate type as ITransSortPresenter.TransSortEnded, so one handler
        /// fits both events.
        /// </summary>
        event IPresenter.TransSortEnded TransEnded;

        void StartTrans();

        int GetTransferRecordCount();

        bool AllAssignedSort();

        IList<AssignSortItemViewEntity> GetItemSortTransResult();

        void Stop();

        bool InExc { get; }

        void DeleteTransferRecord();

        IList<DbEntity.Sp_item> GetAllSpItemByTaskId(int taskId);

        int CreateTransferTask(int taskId, DbEntity.Sp_childTask spChildTask, int itemCount);

        void CreateSpTransferRecord(IList<DbEntity.Sp_item> spItemList, int shopId, int sysId);

        int GetSysId();

        int GetShopId();

        IList<CheckRepeatSpitemViewEntity> GetCheckRepeatSpitemViewEntity();

        void DeleteRepeatSpitemList(IList<CheckRepeatSpitemViewEntity> iList);

        DbEntity.Sp_task GetTaskById(int taskId);

        DbEntity.Sp_childTask GetChildTaskByTaskId(int taskId);
    }

    public delegate void TransSortProgressChanged(int transferedCount, string transProgressInfo);
}
