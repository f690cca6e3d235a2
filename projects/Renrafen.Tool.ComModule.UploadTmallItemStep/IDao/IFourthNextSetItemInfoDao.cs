/*
 * Declares data access for the item-info step: reads SetItemInfoViewEntity rows for a task and
 * writes back a list of upload-task detail records.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IDao
{
    public interface IFourthNextSetItemInfoDao : ICommonDaoBase
    {
        void UpdateTaskDetail(IList<Sp_uploadTaskDetail> uploadTaskDetailList);

        IList<SetItemInfoViewEntity> GetViewEntityList(Sp_task spTask);
    }
}
