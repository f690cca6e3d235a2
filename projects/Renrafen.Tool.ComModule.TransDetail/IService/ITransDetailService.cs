/*
 * Declares the transfer service: record listing, saving check results, a validity check across all
 * items, shop lookup and task update.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.TransDetail.IService
{
    public interface ITransDetailService : ICommonServiceBase
    {
        IList<Sp_transferRecord> GetSpTransferRecordList();
        void SaveCheckResult(int targetItemId, string checkMsg);
        bool AllItemsValid();
        int GetShopIdByItemId(int itemId);
        void UpdateTaskType(int taskId);
    }
}
