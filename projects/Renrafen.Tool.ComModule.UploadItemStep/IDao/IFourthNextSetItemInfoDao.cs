/*
 * Data-access contract for the item-info step: it loads view rows for a task and writes back
 * edited upload task details as one list.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.ViewEntity;

namespace Renrafen.Tool.ComModule.UploadItemStep.IDao
{
    public interface IFourthNextSetItemInfoDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        void UpdateTaskDetail(IList<Sp_uploadTaskDetail> uploadTaskDetailList);
        IList<SetItemInfoViewEntity> GetViewEntityList(Sp_task spTask);
    }
}
